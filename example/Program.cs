/*
 * Drives the game from text. Main builds the Scene, then splits each standard-input line into a
 * command word and its arguments and passes them to Command. Most commands only set simulated
 * input: a key press, an axis, the mouse position or the tone the microphone hears. Click calls a
 * public GameMaster method by reflection. Only wait calls Engine.Run, for a number of frames, and
 * then prints Status. Status reads the objects the Scene exposes plus every creep and projectile
 * it finds, and numbers new creeps through creepsNamed so their labels stay the same from one
 * status to the next.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Lanrorel.Combat;
using Lanrorel.Core;
using Lanrorel.Creeps;
using Lanrorel.PlayerCharacter;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The host: builds the scene, then reads one command a line from standard input until it
    /// ends, and prints what the player would see after each wait.
    /// </summary>
    public static class Program
    {
        private static Scene scene;
        /// <summary>
        /// Counts creeps renamed so far; it lives across Status calls, so each new creep gets the
        /// next number.
        /// </summary>
        private static int creepsNamed;

        public static void Main(string[] args)
        {
            // Status prints floats and vectors through interpolated strings, which use the current
            // culture, so this keeps the decimal point a dot on every machine.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            scene = new Scene(args.Contains("gamepad"));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // RemoveEmptyEntries turns runs of spaces into single separators; a blank line
                // yields no words and is skipped.
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 0)
                {
                    Command(words[0], words.Skip(1).ToArray());
                }
            }
        }

        private static void Command(string name, string[] args)
        {
            // Each argument becomes a float, or NaN when it isn't one, so the guards below can
            // test numbers: "wait 1.5" gives [1.5] and "press Space" gives [NaN].
            float[] numbers = args.Select(a => float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
            switch (name)
            {
                // A command whose when-guard fails falls through to default. Because NaN >= 0 is
                // false, "sing" or "wait" with a non-number is refused there too.
                case "press" when args.Length == 1 && Enum.TryParse(args[0], out KeyCode key):
                    Input.PressKey(key);
                    break;
                // Every word but the last forms the axis name, so "axis Mouse X 0.5" sets the axis
                // "Mouse X" to 0.5.
                case "axis" when args.Length >= 2 && !float.IsNaN(numbers[^1]):
                    Input.SetAxis(string.Join(" ", args[..^1]), numbers[^1]);
                    break;
                case "mouse" when args.Length == 2 && !numbers.Any(float.IsNaN):
                    Input.mousePosition = new Vector3(numbers[0], numbers[1], 0f);
                    break;
                case "sing" when args.Length == 1 && numbers[0] >= 0f:
                    Microphone.tone = numbers[0];
                    break;
                case "click" when args.Length >= 1:
                    Click(args[0], args.Length > 1 ? args[1] : "");
                    break;
                case "wait" when args.Length == 1 && numbers[0] >= 0f:
                    // Seconds become whole frames. If deltaTime were 0.02, "wait 1" would run 50
                    // frames, and "wait 0" would run none but still print a status.
                    Engine.Run((int)Math.Round(numbers[0] / Time.deltaTime));
                    Status();
                    break;
                default:
                    Console.WriteLine("not understood: " + name + " " + string.Join(" ", args));
                    break;
            }
        }

        /// <summary>
        /// A menu button: calls that public method of GameMaster, with the argument if it takes one.
        /// </summary>
        private static void Click(string method, string argument)
        {
            MethodInfo button = typeof(GameMaster).GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
            if (button == null)
            {
                Console.WriteLine("no such button: " + method);
                return;
            }
            try
            {
                // A method with one parameter gets the second word as a string ("click X de"
                // passes "de"); any other method is invoked with no arguments.
                button.Invoke(GameMaster.Instance, button.GetParameters().Length == 1 ? new object[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                // Invoke wraps an exception thrown inside the method, so the inner message is
                // printed and the input loop carries on.
                Console.WriteLine(method + " failed: " + e.InnerException.Message);
            }
        }

        private static void Status()
        {
            GameMaster master = GameMaster.Instance;
            AudioSource music = master.GetComponent<AudioSource>();
            // The text stays null until something writes it, and then "-" is shown.
            Console.WriteLine($"-- {Time.time:F2} s: state {master.CurrentGameState}, input {master.CurrentPossibleInput}, wave {master.currentWave}, enemies left {scene.enemiesLeft.text ?? "-"}, language {master.CurrentLanguage} (loaded {LanguageManager.Instance.LoadedLanguage}), played {(music.isPlaying ? music.clip.name : "nothing")}");
            Console.WriteLine("panels: " + string.Join(", ", scene.panels.Select(p => p.name + (p.activeSelf ? " on" : " off"))));
            CharacterStats stats = scene.player.GetComponent<CharacterStats>();
            Console.WriteLine($"player {scene.player.transform.position} facing {scene.player.transform.forward}, health {stats.currentHealth}/{stats.maxHealth}, walking {scene.player.GetComponent<Animator>().GetBool("IsWalking")}");
            Health microphone = scene.microphone.GetComponent<Health>();
            Console.WriteLine($"microphone health {microphone.currentHealth}/{microphone.maxHealth}, recording {Microphone.IsRecording(null)}");
            Console.WriteLine("spawners to spawn: " + string.Join(", ", scene.spawners.Select(s => s.ShallSpawnAmount)));
            foreach (Creep creep in UnityEngine.Object.FindObjectsOfType<Creep>())
            {
                // Creeps still named "Creep" are numbered once, so later statuses show the same
                // label for the same creep.
                if (creep.gameObject.name == "Creep")
                {
                    creep.gameObject.name = "creep " + ++creepsNamed;
                }
                Health health = creep.GetComponent<Health>();
                GameObject bar = creep.GetComponent<Healthbar>().healthInstance;
                Console.WriteLine($"{creep.gameObject.name} {creep.transform.position}, health {health.currentHealth}/{health.maxHealth}, bar {(bar.activeSelf ? bar.GetComponent<Image>().fillAmount.ToString("F2") : "hidden")}, attack {(creep.GetComponent<AttackBehaviour>().enabled ? "on" : "off")}, played {creep.audioSource.clip?.name ?? "nothing"}");
            }
            foreach (Projectile projectile in UnityEngine.Object.FindObjectsOfType<Projectile>())
            {
                ParticleSystem[] particles = projectile.GetComponentsInChildren<ParticleSystem>();
                // Index 1 relies on Scene's order: the projectile has no particle system of its
                // own, and its children Sparks and Glow follow depth first, so [1] is Glow.
                Console.WriteLine($"projectile {projectile.transform.position}, colour {particles[1].main.startColor.color}, damage {projectile.damage}, sound {(projectile.GetComponent<AudioSource>().isPlaying ? "played" : "not played")}, children {(particles.All(p => p.gameObject.activeSelf) ? "shown" : "hidden")}");
            }
            Console.WriteLine($"cameras: main {scene.mainCamera.transform.position}, zoom {scene.zoomCamera.transform.position}");
        }
    }
}
