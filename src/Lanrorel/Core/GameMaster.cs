/*
 * Holds the game state, input mode, wave counter and language as a singleton that survives scene
 * loads. A ChangeGameStateEvent switches the state to InTransition, then raises
 * LeaveGameStateEvent and EnterGameStateEvent, and the enter handler sets the new state and its
 * input mode. Each WaveClearedEvent starts the next wave with a NextWaveEvent; past the last entry
 * of waves, it returns to MainMenu with the win clip. LoseGameEvent returns to MainMenu with the
 * lose clip. Pressing Space in MainMenu switches to Running and starts wave 0.
 */
using Lanrorel.EventSystem;
using static Lanrorel.Utility.SerializableStructs;
using SmartLocalization;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Lanrorel.Core
{
    public class GameMaster : MonoBehaviour
    {
        /// <summary>
        /// -1 means no wave is running. The first WaveClearedEvent raises it to 0, the index of the
        /// first entry of waves.
        /// </summary>
        public int currentWave = -1;
        public WaveMobAmountsPair[] waves;

        public static GameMaster Instance { get { return instance; } private set { instance = value; } }
        private static GameMaster instance = null;
        public GameStateTypeEnum CurrentGameState { get; protected set; }
        public PossibleInputEnum CurrentPossibleInput { get; protected set; }

        private string currentLanguage;

        /// <summary>
        /// Switches LanguageManager to the new language before storing the key.
        /// </summary>
        public string CurrentLanguage
        {
            get { return currentLanguage; }
            set
            {
                LanguageManager.Instance.ChangeLanguage(value);
                currentLanguage = value;
            }
        }
        public Canvas mainCanvas;
        public AudioClip winClip;
        public AudioClip loseClip;
        public AudioClip startWaveClip;
        private AudioSource audioSource;
        /// <summary>
        /// Copied from Time.deltaTime only in Running or CraftingMenu; in other states it keeps the
        /// last value it had.
        /// </summary>
        public float deltaTime;

        void Awake()
        {
            Debug.Log("Standalone Windows");
            // The first instance becomes the singleton, is kept across scene loads and registers
            // its listeners. A later copy destroys its own GameObject.
            if (instance == null)
            {
                DontDestroyOnLoad(LanguageManager.Instance);

                CurrentLanguage = "en-US";
                instance = this;
                DontDestroyOnLoad(this.gameObject);
                CurrentGameState = GameStateTypeEnum.MainMenu;
                CurrentPossibleInput = PossibleInputEnum.Menu;
                audioSource = GetComponent<AudioSource>();
                LanrorelEventSystem.Instance.AddEventListener<ChangeGameStateEvent>(OnChangeGameStateEvent);
                LanrorelEventSystem.Instance.AddEventListener<EnterGameStateEvent>(OnEnterGameStateEvent);
                LanrorelEventSystem.Instance.AddEventListener<LeaveGameStateEvent>(OnLeaveGameStateEvent);
                LanrorelEventSystem.Instance.AddEventListener<WaveClearedEvent>(OnWaveClearedEvent);
                LanrorelEventSystem.Instance.AddEventListener<LoseGameEvent>(OnLoseGameEvent);
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
            }
            else if (instance != this)
            {
                // Destroy objects wrongly trying to be instantiated again
                Destroy(this.gameObject);
            }
        }

        void Update()
        {
            // Clears the UI selection every frame, so no UI element stays selected.
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
            if (CurrentGameState == GameStateTypeEnum.Running || CurrentGameState == GameStateTypeEnum.CraftingMenu)
            {
                deltaTime = Time.deltaTime;
            }
            if (CurrentGameState == GameStateTypeEnum.MainMenu)
            {
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    LanrorelEventSystem.Instance.Invoke(new ChangeGameStateEvent(GameStateTypeEnum.Running));
                    audioSource.clip = startWaveClip;
                    audioSource.Play();
                    // With currentWave at -1, this event raises it to 0 and sends the
                    // NextWaveEvent for the first wave.
                    LanrorelEventSystem.Instance.Invoke(new WaveClearedEvent());
                }
            }
        }

        void OnDestroy()
        {
            LanrorelEventSystem.Instance.RemoveEventListener<LeaveGameStateEvent>(OnLeaveGameStateEvent);
            LanrorelEventSystem.Instance.RemoveEventListener<EnterGameStateEvent>(OnEnterGameStateEvent);
            LanrorelEventSystem.Instance.RemoveEventListener<ChangeGameStateEvent>(OnChangeGameStateEvent);
            LanrorelEventSystem.Instance.RemoveEventListener<WaveClearedEvent>(OnWaveClearedEvent);
            LanrorelEventSystem.Instance.RemoveEventListener<LoseGameEvent>(OnLoseGameEvent);
        }

        public void OnChangeGameStateEvent(ChangeGameStateEvent evt)
        {
            GameStateTypeEnum prevGameState = CurrentGameState;
            // OnEnterGameStateEvent later replaces InTransition with the new state.
            CurrentGameState = GameStateTypeEnum.InTransition;
            LanrorelEventSystem.Instance.Invoke(new LeaveGameStateEvent(prevGameState, evt.nextGameState));
            LanrorelEventSystem.Instance.Invoke(new EnterGameStateEvent(evt.nextGameState));
        }

        public void OnLeaveGameStateEvent(LeaveGameStateEvent evt)
        {

        }

        public void OnEnterGameStateEvent(EnterGameStateEvent evt)
        {
            CurrentGameState = evt.gameState;
            // Running allows movement input; MainMenu, InGameMenu and CraftingMenu allow menu
            // input; GameOver and any other state, such as Paused or InTransition, allow none.
            switch (CurrentGameState)
            {
                case GameStateTypeEnum.Running:
                    CurrentPossibleInput = PossibleInputEnum.Movement;
                    break;
                case GameStateTypeEnum.MainMenu:
                case GameStateTypeEnum.InGameMenu:
                case GameStateTypeEnum.CraftingMenu:
                    CurrentPossibleInput = PossibleInputEnum.Menu;
                    break;
                case GameStateTypeEnum.GameOver:
                default:
                    CurrentPossibleInput = PossibleInputEnum.None;
                    break;
            }
        }

        public void OnWaveClearedEvent(WaveClearedEvent evt)
        {
            currentWave++;
            // With three entries in waves, successive events raise currentWave to 0, 1 and 2 and
            // start each wave. The fourth raises it to 3, which ends the game as a win and resets
            // the counter to -1.
            if (currentWave >= waves.Length)
            {
                //GameOverAndWin
                LanrorelEventSystem.Instance.Invoke(new ChangeGameStateEvent(GameStateTypeEnum.MainMenu));
                audioSource.clip = winClip;
                audioSource.Play();
                currentWave = -1;
            }
            else
            {
                // CreepSpawner stores this mobAmount as each spawner's ShallSpawnAmount.
                LanrorelEventSystem.Instance.Invoke(new NextWaveEvent(waves[currentWave].mobAmount));
                Debug.Log("Started wave:" + currentWave);
            }
        }

        public void OnLoseGameEvent(LoseGameEvent evt)
        {
            LanrorelEventSystem.Instance.Invoke(new ChangeGameStateEvent(GameStateTypeEnum.MainMenu));
            audioSource.clip = loseClip;
            audioSource.Play();
            // Resetting to -1 makes the next start begin again at wave 0.
            currentWave = -1;
        }

        /// <summary>
        /// Same effect as pressing Space in MainMenu, without the start sound and without checking
        /// the current state.
        /// </summary>
        public void testChangeToRunning()
        {
            LanrorelEventSystem.Instance.Invoke(new ChangeGameStateEvent(GameStateTypeEnum.Running));
            LanrorelEventSystem.Instance.Invoke(new WaveClearedEvent());
        }

        public void testChangeToPause()
        {
            LanrorelEventSystem.Instance.Invoke(new ChangeGameStateEvent(GameStateTypeEnum.Paused));
        }

        public void testChangeToInGameMenu()
        {
            LanrorelEventSystem.Instance.Invoke(new ChangeGameStateEvent(GameStateTypeEnum.InGameMenu));
        }

        public void testChangeToCraftingMenu()
        {
            LanrorelEventSystem.Instance.Invoke(new ChangeGameStateEvent(GameStateTypeEnum.CraftingMenu));
        }

        public void testChangeToGameOver()
        {
            LanrorelEventSystem.Instance.Invoke(new ChangeGameStateEvent(GameStateTypeEnum.GameOver));
        }

        public void changeLanguageTo(string key)
        {
            CurrentLanguage = key;
        }
    }
}
