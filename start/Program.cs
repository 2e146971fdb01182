/*
 * Runs the client as a console program. A reader thread queues each input line, the main thread
 * builds the boot objects and a TouchScreen that reads the queue, and then runs the engine's frame
 * loop. TouchScreen turns each queued line into taps, text, key presses, a screen dump or quit,
 * between frames. When input ends, quit is queued, so piped input ends the program.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// Boots the client as its boot scene does and runs the frame loop; each input line is a touch or a key.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        ConcurrentQueue<string> commands = new ConcurrentQueue<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                commands.Enqueue(line);
            }
            commands.Enqueue("quit");
        });
        // A background thread does not keep the process alive while ReadLine blocks.
        reader.IsBackground = true;
        reader.Start();

        Boot();
        new GameObject("Screen").AddComponent<TouchScreen>().m_Commands = commands;
        EngineLoop.Run(0.02f, 0);
    }

    public static void Boot()
    {
        // The exit and download message boxes are created before MainLogic, as the boot scene
        // holds them.
        foreach (string box in new string[] { "UI/GameExitControl", "UI/DownLoadTipsBoxControl" })
        {
            UnityEngine.Object.Instantiate(Resources.Load(box));
        }
        new GameObject("MainLogic").AddComponent<MainLogic>();
        new GameObject("ThirdLoginControl").AddComponent<ThirdLoginControl>();
    }
}

/// <summary>
/// Runs the commands typed at the console between frames, as the touch screen and keys would.
/// </summary>
public class TouchScreen : MonoBehaviour
{
    public ConcurrentQueue<string> m_Commands;

    void Update()
    {
        string command;
        // All waiting lines run in one frame, in the order they were typed.
        while (m_Commands.TryDequeue(out command))
        {
            Run(command.Trim());
        }
    }

    static void Run(string command)
    {
        // At most 3 parts keeps the spaces in typed text: "type Root/Name hello world" gives
        // "type", "Root/Name" and "hello world".
        string[] parts = command.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0)
        {
            return;
        }
        switch (parts[0])
        {
            case "tap":
                GameObject target = Target(parts);
                if (target != null)
                {
                    // A press, a release, then a click, the order a real tap sends.
                    target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
                    target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
                    target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                }
                break;
            case "type":
                GameObject field = Target(parts);
                UIInput input = field != null ? field.GetComponent<UIInput>() : null;
                if (input != null)
                {
                    // With no text after the path, the field is emptied.
                    input.text = parts.Length > 2 ? parts[2] : string.Empty;
                }
                else if (field != null)
                {
                    Console.WriteLine("no input at " + parts[1]);
                }
                break;
            case "key":
                KeyCode key;
                // Enum.TryParse is case-sensitive here, so "Escape" works but "escape" does not.
                if (parts.Length > 1 && Enum.TryParse(parts[1], out key))
                {
                    Input.PressKey(key);
                }
                else
                {
                    Console.WriteLine("no such key");
                }
                break;
            case "show":
                Show();
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine("commands: tap <path>, type <path> <text>, key <KeyCode>, show, quit");
                break;
        }
    }

    static GameObject Target(string[] parts)
    {
        GameObject target = parts.Length > 1 ? GameObject.Find(parts[1]) : null;
        if (target == null)
        {
            Console.WriteLine("nothing at " + (parts.Length > 1 ? parts[1] : "?"));
        }
        return target;
    }

    /// <summary>
    /// The screen: every shown window and message box, each active object by its path, with its label's text.
    /// </summary>
    static void Show()
    {
        List<Transform> roots = new List<Transform>();
        // Roots of all windows and of both message boxes, each listed once even when it holds
        // several of them.
        foreach (Type type in new Type[] { typeof(UIWnd), typeof(GameExitControl), typeof(DownLoadTipsBoxControl) })
        {
            foreach (UnityEngine.Object found in UnityEngine.Object.FindObjectsOfType(type))
            {
                Transform root = ((Component)found).transform.root;
                if (!roots.Contains(root))
                {
                    roots.Add(root);
                }
            }
        }
        foreach (Transform root in roots)
        {
            Print(root, root.name);
        }
    }

    static void Print(Transform node, string path)
    {
        UILabel label = node.GetComponent<UILabel>();
        // For example, a label child prints as TipsBox/Box "text".
        Console.WriteLine(label != null ? path + " \"" + label.text + "\"" : path);
        for (int i = 0; i < node.childCount; ++i)
        {
            Transform child = node.GetChild(i);
            // Inactive children and everything under them are skipped. The root itself is always
            // printed.
            if (child.gameObject.activeSelf)
            {
                Print(child, path + "/" + child.name);
            }
        }
    }
}
