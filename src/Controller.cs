/*
 * Keeps the current and previous gamepad snapshots so callers can read sticks and triggers from
 * the latest frame and can tell a fresh press from a held button. Update must be called once per
 * frame before any query, because it shifts the newest snapshot into the previous slot.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Ideia
{
    class Controller
    {
        GamePadState lastGamePadState, newGamePadState;

        public Controller()
        {
            lastGamePadState = new GamePadState();
            newGamePadState = new GamePadState();
        }

        public void Update(GamePadState gamePadState)
        {
            // The old current state is copied before the new one is stored, which keeps the pair
            // exactly one Update apart.
            lastGamePadState = newGamePadState;
            newGamePadState = gamePadState;
        }

        public Vector2 RightStick
        {
            get { return new Vector2(newGamePadState.ThumbSticks.Right.X, newGamePadState.ThumbSticks.Right.Y); }
        }

        public Vector2 LeftStick
        {
            get { return new Vector2(newGamePadState.ThumbSticks.Left.X, newGamePadState.ThumbSticks.Left.Y); }
        }

        public float LeftTrigger
        {
            get { return newGamePadState.Triggers.Left; }
        }

        public float RightTrigger
        {
            get { return newGamePadState.Triggers.Right; }
        }

        public bool ButtonIsPressed(Buttons button)
        {
            return newGamePadState.IsButtonDown(button);
        }
        /// <summary>
        /// Returns true only on the first frame the button is down, because the previous snapshot
        /// must still show it up.
        /// </summary>
        public bool ButtonIsNewPress(Buttons button)
        {
            return newGamePadState.IsButtonDown(button) && (lastGamePadState.IsButtonUp(button));
        }

    }
}
