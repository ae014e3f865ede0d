using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Valratra.Games.ZigZag;
using Valratra.UI;

namespace ZigZag.Example
{
    /// <summary>
    /// Loads a scene, then reads commands from standard input (click NAME, wait SECONDS) and
    /// prints the screen after each.
    /// </summary>
    public static class Program
    {
        const float FrameTime = 1f / 60f;

        public static void Main(string[] args)
        {
            string scene = "ZigZag";
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--seed")
                    UnityEngine.Random.InitState(int.Parse(args[++i]));
                else
                    scene = args[i];
            }

            Application.identifier = "com.valratra.games.zigzag";
            Scenes.Register();
            SceneManager.LoadScene(scene);
            Engine.Step(FrameTime);
            PrintScreen();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', 2);
                if (words[0] == "click" && words.Length == 2)
                    Click(words[1]);
                else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                    for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
                        Engine.Step(FrameTime);
                else
                    Console.WriteLine("commands: click NAME, wait SECONDS");
                PrintScreen();
            }
        }

        /// <summary>
        /// Pointer down, up and click on the active object of that name, then one frame.
        /// </summary>
        static void Click(string name)
        {
            GameObject target = GameObject.Find(name);
            if (target == null)
            {
                Console.WriteLine("nothing active is named " + name);
                return;
            }
            PointerEventData pointer = new PointerEventData();
            foreach (IPointerDownHandler handler in target.GetComponents<IPointerDownHandler>())
                handler.OnPointerDown(pointer);
            foreach (IPointerUpHandler handler in target.GetComponents<IPointerUpHandler>())
                handler.OnPointerUp(pointer);
            foreach (IPointerClickHandler handler in target.GetComponents<IPointerClickHandler>())
                handler.OnPointerClick(pointer);
            Engine.Step(FrameTime);
        }

        static void PrintScreen()
        {
            foreach (ValratraPanel panel in UnityEngine.Object.FindObjectsOfType<ValratraPanel>())
                if (panel.CurrentState == ValratraPanel.State.Open)
                    Console.WriteLine("panel: " + panel.name);
            foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
                Console.WriteLine(text.name + ": " + text.text + Tint(text.color));
            foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>())
                Console.WriteLine(image.name + ": [" + image.sprite?.name + "]");
            foreach (CharacterShopData hero in UnityEngine.Object.FindObjectsOfType<CharacterShopData>())
                Console.WriteLine("hero: " + hero.Name);
            foreach (PlayerController player in UnityEngine.Object.FindObjectsOfType<PlayerController>())
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "player: x {0:0.00} z {1:0.00}", player.transform.position.x, player.transform.position.z));
            Console.WriteLine("--");
        }

        /// <summary>
        /// A text's colour, where it is not plain white.
        /// </summary>
        static string Tint(Color color)
        {
            if (color.r == 1 && color.g == 1 && color.b == 1 && color.a == 1)
                return "";
            return string.Format(" #{0:X2}{1:X2}{2:X2}{3:X2}", (int)(color.r * 255), (int)(color.g * 255), (int)(color.b * 255), (int)(color.a * 255));
        }
    }
}
