/*
 * Displays a drawn gathering card. ShowCard picks the sprite for the event, fades the image in and
 * then out over 1.5 seconds with DOTween, and then sends End to the controller. The controller
 * forwards End to the scene and destroys this canvas. GameplayScene calls SetAlpha(0) just before
 * ShowCard, so each showing starts invisible. Start links this view to the controller on the same
 * GameObject.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CardShowerCanvas : BaseCanvas
{
    private CardShowerCanvasController cardShowerCanvasController;

    /// <summary>
    /// The Image whose sprite and alpha change; its color stays white, so only its transparency
    /// varies.
    /// </summary>
    [SerializeField] Image card_img;

    /// <summary>
    /// One sprite per GatheringEvent.EnumEvent value, assigned in the Inspector.
    /// </summary>
    [SerializeField] Sprite toolboxCard_img;
    [SerializeField] Sprite badLuckCard_img;
    [SerializeField] Sprite zombieCard_img;
    [SerializeField] Sprite tripleZombieCard_img;
    [SerializeField] Sprite circuitBreakCard_img;
    [SerializeField] Sprite molotovCard_img;
    [SerializeField] Sprite dynamiteCard_img;
    [SerializeField] Sprite rollingPinCard_img;
    [SerializeField] Sprite fryingPanCard_img;
    [SerializeField] Sprite kitchenKnifeCard_img;
    [SerializeField] Sprite baseballBatCard_img;
    [SerializeField] Sprite wrenchCard_img;
    [SerializeField] Sprite hammerCard_img;
    [SerializeField] Sprite fireAxeCard_img;
    [SerializeField] Sprite fireExtuingisherCard_img;
    [SerializeField] Sprite handGunCard_img;
    [SerializeField] Sprite longGunCard_img;
    [SerializeField] Sprite rifleCard_img;
    [SerializeField] Sprite twinGunCard_img;
    [SerializeField] Sprite sniperGunCard_img;
    [SerializeField] Sprite shotGunCard_img;
    [SerializeField] Sprite machineGunCard_img;
    [SerializeField] Sprite labCoatCard_img;

    // Start is called before the first frame update
    void Start()
    {
        cardShowerCanvasController = GetComponent<CardShowerCanvasController>();
        cardShowerCanvasController.SetView(this);
    }

    /// <summary>
    /// Picks the sprite for the event through an if-else chain. A value with no branch leaves
    /// whatever sprite the image already had. Adding an event value needs both a sprite field and a
    /// branch here.
    /// </summary>
    private void AssignCard(GatheringEvent.EnumEvent enumEvent)
    {
        if (enumEvent == GatheringEvent.EnumEvent.Toolbox)
            card_img.sprite = toolboxCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.BadLuck)
            card_img.sprite = badLuckCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.Zombie)
            card_img.sprite = zombieCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.TripleZombie)
            card_img.sprite = tripleZombieCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.CircuitBreak)
            card_img.sprite = circuitBreakCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.Molotov)
            card_img.sprite = molotovCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.Dynamite)
            card_img.sprite = dynamiteCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.RollingPin)
            card_img.sprite = rollingPinCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.FryingPan)
            card_img.sprite = fryingPanCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.KitchenKnife)
            card_img.sprite = kitchenKnifeCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.BaseballBat)
            card_img.sprite = baseballBatCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.Wrench)
            card_img.sprite = wrenchCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.Hammer)
            card_img.sprite = hammerCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.FireAxe)
            card_img.sprite = fireAxeCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.FireExtuingisher)
            card_img.sprite = fireExtuingisherCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.HandGun)
            card_img.sprite = handGunCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.LongGun)
            card_img.sprite = longGunCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.Rifle)
            card_img.sprite = rifleCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.TwinGun)
            card_img.sprite = twinGunCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.SniperGun)
            card_img.sprite = sniperGunCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.ShotGun)
            card_img.sprite = shotGunCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.MachineGun)
            card_img.sprite = machineGunCard_img;
        else if (enumEvent == GatheringEvent.EnumEvent.LabCoat)
            card_img.sprite = labCoatCard_img;
    }

    /// <summary>
    /// Sets transparency while keeping the tint white: 0 hides the card and 1 shows it fully.
    /// </summary>
    public void SetAlpha(float alpha)
    {
        card_img.color = new Color(1,1,1,alpha);
    }

    public void ShowCard(GatheringEvent.EnumEvent enumEvent)
    {
        AssignCard(enumEvent);

        // The two tweens run one after the other. The first takes 0.75 s from the current color to
        // alpha 1, and the second takes 0.75 s down to alpha 0. Starting from alpha 0, the card
        // appears and vanishes in 1.5 s.
        Sequence sequence = DOTween.Sequence();
        sequence.Append(DOTween.To(() => card_img.color, x => card_img.color = x, new Color(1, 1, 1, 1), 0.75f));
        sequence.Append(DOTween.To(() => card_img.color, x => card_img.color = x, new Color(1, 1, 1, 0), 0.75f));
        // End fires only after both tweens finish, so the scene resolves the event after the card
        // has been seen.
        sequence.OnComplete(OnCompleteShow);
    }

    /// <summary>
    /// The only command this canvas sends; GameplayScene compares it as a string.
    /// </summary>
    public enum EnumAction
    {
        End
    }
    private void OnCompleteShow()
    {
        // Uses this object's name as sender; the controller replaces it with CardShowerCanvas when
        // reporting to the scene.
        NotifyController(name, EnumAction.End.ToString());
    }
}
