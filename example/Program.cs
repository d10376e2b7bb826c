using System;
using System.Collections.Generic;

/*
 * The start: loads the gameplay scene, shows it, and clicks the button whose number is typed on
 * each line, until the input ends.
 */
public static class Program
{
    public static void Main()
    {
        var game = new Game();
        Console.Write(game.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            List<string> buttons = game.Buttons();
            if (int.TryParse(line, out int number) && number >= 1 && number <= buttons.Count)
                game.Click(buttons[number - 1]);
            else
                Console.WriteLine("Type the number of a button.");
            Console.Write(game.Screen());
        }
    }
}
