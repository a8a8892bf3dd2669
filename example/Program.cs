using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host: starts in the menu scene and takes the player's taps as typed commands, one a line:
/// "OBJECT METHOD [ARG...]" taps a button, "type LETTERS" types, "wait SECONDS" lets game time
/// pass and "show" prints what the screen holds.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Start(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Command(string line)
    {
        string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        float seconds = 0;
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "show")
        {
            Engine.Draw();
        }
        else if (words[0] == "type" && words.Length == 2)
        {
            foreach (char letter in words[1])
            {
                Input.inputString = letter.ToString();
                Engine.Frame();
            }
            Input.inputString = "";
        }
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            for (int i = (int)Math.Round(seconds / Engine.step); i > 0; i--)
            {
                Engine.Frame();
            }
        }
        else
        {
            Tap(words, line);
        }
    }

    // As a Unity button's OnClick does: the public method of a script on the active object.
    private static void Tap(string[] words, string line)
    {
        GameObject target = GameObject.Find(words[0]);
        if (target == null)
        {
            Console.WriteLine("no active object " + words[0]);
            return;
        }
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            MethodInfo method = words.Length < 2 ? null : script.GetType().GetMethod(words[1]);
            if (method != null && method.GetParameters().Length == words.Length - 2)
            {
                Engine.Guard(delegate
                {
                    object[] args = new object[words.Length - 2];
                    for (int i = 0; i < args.Length; i++)
                    {
                        args[i] = Convert.ChangeType(words[i + 2], method.GetParameters()[i].ParameterType);
                    }
                    method.Invoke(script, args);
                });
                Engine.Frame();
                return;
            }
        }
        Console.WriteLine("no such method on " + line);
    }
}
