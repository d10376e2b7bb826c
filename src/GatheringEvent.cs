/*
 * Holds the shared deck of gathering cards for GameplayScene. AssignEvent fills it, ShuffleEvent
 * mixes it, and PickEvent draws and removes one random card per Gather.
 */
using System.Collections.Generic;
using UnityEngine;

public class GatheringEvent : MonoBehaviour
{
    public enum EnumEvent
    {
        Toolbox,
        BadLuck,
        Zombie,
        TripleZombie,
        CircuitBreak,
        Molotov,
        Dynamite,
        RollingPin,
        FryingPan,
        KitchenKnife,
        BaseballBat,
        Wrench,
        Hammer,
        FireAxe,
        FireExtuingisher,
        HandGun,
        LongGun,
        Rifle,
        TwinGun,
        SniperGun,
        ShotGun,
        MachineGun,
        LabCoat
    }
    /// <summary>
    /// Static and shared by all callers; it keeps its contents across scene loads.
    /// </summary>
    public static List<EnumEvent> events = new List<EnumEvent>();

    public static void AssignEvent()
    {
        // Appends 100 cards to whatever the list already holds. They are 10 Toolbox, 46 BadLuck
        // (indices 10–29 and 74–99), 10 Zombie, 5 TripleZombie, 5 CircuitBreak, 3 Molotov, 2
        // Dynamite, 5 RollingPin, 5 FryingPan, 3 KitchenKnife, 2 BaseballBat, 2 Wrench, 1 Hammer
        // and 1 FireAxe.
        for (int i = 0; i < 100; i++)
        {
            if (i < 10)
                events.Add(EnumEvent.Toolbox);
            else if (i < 30)
                events.Add(EnumEvent.BadLuck);
            else if (i < 40)
                events.Add(EnumEvent.Zombie);
            else if (i < 45)
                events.Add(EnumEvent.TripleZombie);
            else if (i < 50)
                events.Add(EnumEvent.CircuitBreak);
            else if (i < 53)
                events.Add(EnumEvent.Molotov);
            else if (i < 55)
                events.Add(EnumEvent.Dynamite);
            else if (i < 60)
                events.Add(EnumEvent.RollingPin);
            else if (i < 65)
                events.Add(EnumEvent.FryingPan);
            else if (i < 68)
                events.Add(EnumEvent.KitchenKnife);
            else if (i < 70)
                events.Add(EnumEvent.BaseballBat);
            else if (i < 72)
                events.Add(EnumEvent.Wrench);
            else if (i < 73)
                events.Add(EnumEvent.Hammer);
            else if (i < 74)
                events.Add(EnumEvent.FireAxe);
            else
                events.Add(EnumEvent.BadLuck);
        }
    }

    /// <summary>
    /// Fisher–Yates shuffle over the first 100 entries. Position i swaps with a random index from i
    /// to 99, because Random.Range's integer maximum is exclusive. The list needs at least 100
    /// entries.
    /// </summary>
    public static void ShuffleEvent()
    {
        for(int i = 0; i < 99; i++)
        {
            int r = Random.Range(i, 100);
            //swap
            EnumEvent tmp = events[r];
            events[r] = events[i];
            events[i] = tmp;
        }
    }
    
    public static EnumEvent PickEvent()
    {
        // Every card is drawn, the last one too. Once the deck is empty, every pick returns
        // BadLuck.
        if(events.Count > 0)
        {
            // Picks an index from 0 to Count-1; each draw shrinks the deck by one.
            int i = UnityEngine.Random.Range(0, events.Count);
            EnumEvent temp = events[i];
            events.RemoveAt(i);
            return temp;
        }
        return EnumEvent.BadLuck;
    }
}
