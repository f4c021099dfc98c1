/*
 * Applies the game rules to a PikachuGameViewModel through UniRx streams. InitializePikachuGame
 * sets up reactions once. A higher score is saved as the best score, the sound toggle switches
 * music on or off, and the pause toggle runs Pause or Resume. Each game-state change shows or
 * hides the table and syncs the pause toggle. NewGame and NextLevel choose a level and then call
 * StartCurrentLevel, which resets the time, restarts the one-second countdown and asks the table
 * to generate a board.
 */
using UniRx;

public class PikachuGameController : PikachuGameControllerBase {

    /// <summary>
    /// Only one countdown subscription is kept. StartCurrentLevel disposes the old one before
    /// creating the next, so level changes don't stack timers.
    /// </summary>
    private System.IDisposable _DisposableTimerBar;

    public PikachuGameController() {
    }

    public override void InitializePikachuGame(PikachuGameViewModel pikachuGame) {
        // Only higher scores replace BestScore, so the saved value never drops: a score of 120
        // followed by 80 leaves 120 stored.
        pikachuGame.ScoreProperty.Subscribe(score => {
            if (score > pikachuGame.BestScore) {
                pikachuGame.BestScore = score;
                UnityEngine.PlayerPrefs.SetInt("BestScore", pikachuGame.BestScore);
                UnityEngine.PlayerPrefs.Save();
            }
        });
        pikachuGame.SoundButtonProperty.Where(soundButton => soundButton != null).Subscribe(soundButton => {
            soundButton.IsCheckedProperty.Subscribe(isChecked => {
                // A checked sound button means muted. Unchecking turns music back on, and the
                // background track restarts only outside classic play.
                if (isChecked) {
                    AudioController.StopAll(0.3f);
                    AudioController.EnableMusic(false);
                } else {
                    AudioController.EnableMusic(true);
                    if (pikachuGame.GameState != GameState.PlayingClassicMode) {
                        AudioController.PlayMusic("Background");
                    }
                }
            });
        });
        pikachuGame.PauseButtonProperty.Where(pauseButton => pauseButton != null).Subscribe(pauseButton => {
            // Pause and Resume change state only from the matching state. When the toggle echoes
            // back from the GameState handler, the call leaves GameState unchanged.
            pauseButton.IsCheckedProperty.Subscribe(isChecked => {
                if (isChecked) {
                    this.ExecuteCommand(pikachuGame.Pause);
                } else {
                    this.ExecuteCommand(pikachuGame.Resume);
                }
            });
        });
        pikachuGame.GameStateProperty.Subscribe(gameState => {
            if (pikachuGame.GameTable != null) {
                // The table is hidden only while Paused and shown in every other state, including
                // GameOver.
                pikachuGame.GameTable.Visible = gameState != GameState.Paused;
            }
            if (pikachuGame.PauseButton != null) {
                // Keeps the toggle in step when the state changes through a route other than the
                // toggle itself.
                pikachuGame.PauseButton.IsChecked = gameState == GameState.Paused;
            }
        });
    }

    public override void NewGame(PikachuGameViewModel pikachuGame) {
        base.NewGame(pikachuGame);
        pikachuGame.GameState = GameState.PlayingClassicMode;
        pikachuGame.LevelIndex = 0;
        pikachuGame.CurrentLevel = Configs.CLASSIC_LEVELS[pikachuGame.LevelIndex];
        pikachuGame.Score = 0;
        pikachuGame.Heart = 3;
        StartCurrentLevel(pikachuGame);
    }

    public override void GameOver(PikachuGameViewModel pikachuGame) {
        base.GameOver(pikachuGame);
        pikachuGame.GameState = GameState.GameOver;
    }

    private void StartCurrentLevel(PikachuGameViewModel pikachuGame) {
        // TimeLeft is set from the level before the timer starts, because the timer stops at the
        // first tick that finds TimeLeft at 0 or below.
        pikachuGame.TimeLeft = pikachuGame.CurrentLevel.TimeLimit;
        if (null != _DisposableTimerBar) {
            _DisposableTimerBar.Dispose();
        }
        // With a limit of 3, the first three unpaused ticks take TimeLeft to 2, 1 and then 0, and
        // the fourth tick fails TakeWhile and ends the stream. Paused ticks pass the check but
        // take nothing off, so they extend the countdown.
        _DisposableTimerBar = UniRx.Observable.Interval(System.TimeSpan.FromSeconds(1)).TakeWhile(seconds => pikachuGame.TimeLeft > 0).Subscribe(time => {
            if (pikachuGame.GameState != GameState.Paused) {
                pikachuGame.TimeLeft--;
            }
        });
        // Generate receives the whole level object so the table can build the board for that
        // level.
        this.ExecuteCommand(pikachuGame.GameTable.Generate, pikachuGame.CurrentLevel);
    }

    /// <summary>
    /// Grants one extra heart per level. After the last of the ten levels the game goes on at the
    /// last level's settings.
    /// </summary>
    public override void NextLevel(PikachuGameViewModel pikachuGame) {
        base.NextLevel(pikachuGame);
        pikachuGame.LevelIndex++;
        pikachuGame.Heart++;
        // LevelIndex keeps counting past the table. For example, an index of 12 gives Min(12, 9) =
        // 9, the last entry.
        pikachuGame.CurrentLevel = Configs.CLASSIC_LEVELS[System.Math.Min(pikachuGame.LevelIndex, Configs.CLASSIC_LEVELS.Length - 1)];
        StartCurrentLevel(pikachuGame);
    }

    public override void ShowPopup(PikachuGameViewModel pikachuGame, PopupState popup) {
        base.ShowPopup(pikachuGame, popup);
        pikachuGame.PopupState = popup;
    }

    public override void QuitGame(PikachuGameViewModel pikachuGame) {
        base.QuitGame(pikachuGame);
        // Application.Quit is ignored when running in the Unity editor.
        UnityEngine.Application.Quit();
    }

    public override void Pause(PikachuGameViewModel pikachuGame) {
        base.Pause(pikachuGame);
        // Only an active classic game can be paused. From GameOver or any other state, this call
        // does nothing.
        if (pikachuGame.GameState == GameState.PlayingClassicMode) {
            pikachuGame.GameState = GameState.Paused;
        }
    }

    public override void Resume(PikachuGameViewModel pikachuGame) {
        base.Resume(pikachuGame);
        if (pikachuGame.GameState == GameState.Paused) {
            pikachuGame.GameState = GameState.PlayingClassicMode;
        }
    }
}
