/*
 * Builds the scene in its constructor, in dependency order: floor, player, projectile template,
 * microphone with its musicparty, creep template, GameMaster, UI panels, spawners and cameras,
 * because later objects take references to earlier ones. Templates are made inactive and handed
 * out as prefabs, the projectile to musicparty and the creep to both spawners. The readonly fields
 * expose the objects Program prints in its status.
 */
using System;
using System.Reflection;
using Lanrorel.CameraScripts;
using Lanrorel.Combat;
using Lanrorel.Core;
using Lanrorel.Creeps;
using Lanrorel.PlayerCharacter;
using Lanrorel.Utility;
using Lanrorel.Utiliy;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The game's scene, built in code as the scene file would hold it. Private serialized fields
    /// are set by reflection, as the engine's serializer would.
    /// </summary>
    public class Scene
    {
        public readonly GameObject player;
        public readonly GameObject microphone;
        public readonly GameObject[] panels;
        public readonly Text enemiesLeft;
        public readonly CreepSpawner[] spawners;
        public readonly GameObject mainCamera;
        public readonly GameObject zoomCamera;

        /// <summary>
        /// With gamepad, the player carries CompleteProject.PlayerMovement instead of PlayerMovement.
        /// </summary>
        public Scene(bool gamepad)
        {
            // Names layer 8, the layer the floor object below is put on.
            LayerMask.layerNames[8] = "Floor";
            new GameObject("EventSystem").AddComponent<EventSystem>();

            var floor = new GameObject("Floor") { layer = 8 };
            floor.transform.position = new Vector3(0f, -0.5f, 0f);
            // A 60 by 1 by 60 box centred at y -0.5 has its top at y 0, where the player stands,
            // and spans x and z from -30 to 30.
            floor.AddComponent<BoxCollider>().size = new Vector3(60f, 1f, 60f);

            player = new GameObject("Player") { tag = "Player" };
            player.transform.position = new Vector3(0f, 0f, -3f);
            player.AddComponent<Rigidbody>();
            player.AddComponent<Animator>();
            // Lifting the centre by 1 puts a capsule of height 2 between y 0 and 2, so it rests on
            // the floor's top.
            player.AddComponent<CapsuleCollider>().center = new Vector3(0f, 1f, 0f);
            player.AddComponent<CharacterStats>();
            // This stays null in gamepad mode; the zoom camera wiring below checks it.
            PlayerMovement movement = null;
            if (gamepad)
            {
                player.AddComponent<CompleteProject.PlayerMovement>();
            }
            else
            {
                movement = player.AddComponent<PlayerMovement>();
            }

            Projectile projectile = Template("Projectile", "Untagged").AddComponent<Projectile>();
            projectile.speed = 10f;
            projectile.gameObject.AddComponent<AudioSource>().clip = Clip("Whoosh");
            BoxCollider box = projectile.gameObject.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(0.5f, 0.5f, 0.5f);
            // The order of the two children matters: Program reads the second particle system,
            // Glow, for the projectile's colour.
            foreach (string part in new[] { "Sparks", "Glow" })
            {
                var child = new GameObject(part);
                child.transform.parent = projectile.transform;
                child.AddComponent<ParticleSystem>();
            }

            microphone = new GameObject("Microphone") { tag = "Finish" };
            microphone.AddComponent<Health>();
            AudioSource audioG = microphone.AddComponent<AudioSource>();
            microphone.AddComponent<MicrophoneInput>();
            // musicparty takes the player, the microphone's own AudioSource and the inactive
            // projectile template.
            musicparty party = microphone.AddComponent<musicparty>();
            party.player = player;
            party.audioG = audioG;
            party.particleprefab = projectile;
            // There is one entry per note from c to h; i + 1 skips PitchEnum.empty. The integer
            // falls by 5 per note, 100 for c (i = 0) and 45 for h (i = 11).
            party.pitchAttackValues = new SerializableStructs.PitchColorIntTriple[12];
            for (int i = 0; i < 12; i++)
            {
                party.pitchAttackValues[i].Pitch = (PitchEnum)(i + 1);
                party.pitchAttackValues[i].Color = Hue(i);
                party.pitchAttackValues[i].integer = 100 - 5 * i;
            }

            GameObject creep = Template("Creep", "Creep");
            creep.AddComponent<Animator>();
            creep.AddComponent<AudioSource>();
            // The order matters: the two lines below read an AttackBehaviour and a CapsuleCollider
            // that this method never adds, so they must be present once Creep is added.
            creep.AddComponent<Creep>().dieClip = Clip("Die");
            creep.GetComponent<AttackBehaviour>().attackClip = Clip("Attack");
            creep.GetComponent<CapsuleCollider>().center = new Vector3(0f, 1f, 0f);

            var master = new GameObject("GameMaster");
            // The AudioSource is added so Program's status can read what the GameMaster object
            // plays.
            master.AddComponent<AudioSource>();
            GameMaster gameMaster = master.AddComponent<GameMaster>();
            gameMaster.winClip = Clip("Win");
            gameMaster.loseClip = Clip("Lose");
            gameMaster.startWaveClip = Clip("StartWave");
            // The two waves are 0 and 1, with mobAmount 3 - i: 3 for wave 0 and 2 for wave 1.
            gameMaster.waves = new SerializableStructs.WaveMobAmountsPair[2];
            for (int i = 0; i < 2; i++)
            {
                gameMaster.waves[i].wave = i;
                gameMaster.waves[i].mobAmount = 3 - i;
            }

            var canvas = new GameObject("Canvas");
            gameMaster.mainCanvas = canvas.AddComponent<Canvas>();
            // Each panel lists the states it belongs to; Pause serves both Paused and InGameMenu.
            panels = new[]
            {
                Panel("MainMenu", canvas, GameStateTypeEnum.MainMenu),
                Panel("HUD", canvas, GameStateTypeEnum.Running),
                Panel("Pause", canvas, GameStateTypeEnum.Paused, GameStateTypeEnum.InGameMenu)
            };
            var text = new GameObject("EnemiesLeft");
            // The text is a child of the HUD panel, so it goes on and off with that panel.
            text.transform.parent = panels[1].transform;
            enemiesLeft = text.AddComponent<Text>();

            spawners = new CreepSpawner[2];
            for (int i = 0; i < 2; i++)
            {
                var spawner = new GameObject("CreepSpawner");
                // The spawners stand at z 18 and z 24, ahead of the player at z -3. Both share the
                // creep template, the microphone as target and a single text.
                spawner.transform.position = new Vector3(0f, 0f, 18f + 6f * i);
                spawners[i] = spawner.AddComponent<CreepSpawner>();
                spawners[i].CreepPrefab = creep;
                spawners[i].CreepTargetObject = microphone;
                spawners[i].EnemiesLeftText = enemiesLeft;
            }

            mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
            mainCamera.transform.position = new Vector3(0f, 10f, -7f);
            mainCamera.transform.rotation = Quaternion.Euler(60f, 0f, 0f);
            mainCamera.AddComponent<Camera>();
            mainCamera.AddComponent<CameraFollow>().target = player.transform;

            zoomCamera = new GameObject("Zoom Camera");
            zoomCamera.transform.position = new Vector3(0f, 5f, -8f);
            zoomCamera.transform.rotation = Quaternion.Euler(30f, 0f, 0f);
            zoomCamera.AddComponent<FixedDirectionFollowCamera>().Target = player;
            // Only the keyboard PlayerMovement gets the zoom camera; the gamepad variant is left
            // unwired.
            if (movement != null)
            {
                movement.zoomcamera = zoomCamera.GetComponent<Camera>();
            }

            new GameObject("SpriteLoader").AddComponent<SpriteLoader>();
            // The mouse starts at the middle of the 800 by 600 screen that the Camera reports.
            Input.mousePosition = new Vector3(400f, 300f, 0f);
        }

        /// <summary>
        /// An object made inactive before its components are added: a prefab, which never wakes.
        /// </summary>
        private static GameObject Template(string name, string tag)
        {
            var template = new GameObject(name) { tag = tag };
            // Deactivating before any AddComponent keeps the components added later from starting
            // on the template itself.
            template.SetActive(false);
            return template;
        }

        private static AudioClip Clip(string name)
        {
            // 44100 mono samples at 44100 Hz make a one-second clip.
            return AudioClip.Create(name, 44100, 1, 44100, false);
        }

        private static GameObject Panel(string name, GameObject canvas, params GameStateTypeEnum[] states)
        {
            var panel = new GameObject(name);
            panel.transform.parent = canvas.transform;
            OnStateActivation activation = panel.AddComponent<OnStateActivation>();
            // The private field is found by name; if it were renamed, GetField would give null and
            // SetValue would throw.
            typeof(OnStateActivation).GetField("ActiveGameStates", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(activation, states);
            return panel;
        }

        /// <summary>
        /// The i-th of twelve colours around the colour wheel, starting at red.
        /// </summary>
        private static Color Hue(int i)
        {
            // rise runs 0, 0.5, 1, 0.5 in a repeating cycle of four. For example, i = 2 gives 1 %
            // 2 = 1, so rise is 1 and the colour is (1, 1, 0), yellow; i = 3 gives rise 0.5 and
            // the colour (0.5, 1, 0).
            float rise = 1f - Math.Abs(i / 2f % 2f - 1f);
            // Integer division picks one of six sextants, two notes each; any i of 10 or more
            // falls to default.
            switch (i / 2)
            {
                case 0: return new Color(1f, rise, 0f);
                case 1: return new Color(rise, 1f, 0f);
                case 2: return new Color(0f, 1f, rise);
                case 3: return new Color(0f, rise, 1f);
                case 4: return new Color(rise, 0f, 1f);
                default: return new Color(1f, 0f, rise);
            }
        }
    }
}
