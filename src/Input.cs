/*
 * Each Update moves the current keyboard and mouse states into the previous ones before storing
 * the new ones. The press checks therefore report a key or the left button only on the first frame
 * it is down, while the mouse position is always the current one.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Ideia
{
    /// <summary>
    /// Keeps the current and previous keyboard and mouse snapshots, and the gamepad's Controller,
    /// so that edge-triggered presses can be detected.
    /// </summary>
    class Input
    {
        KeyboardState lastKeyboardState, newKeyboardState;
        MouseState lastMouseState, newMouseState;
        Controller controller;

        public Input()
        {
            // Empty starting states mean that a key already held when the first Update arrives
            // counts as a new press.
            lastKeyboardState = new KeyboardState();
            newKeyboardState = new KeyboardState();
            lastMouseState = new MouseState();
            newMouseState = new MouseState();
            controller = new Controller();
        }

        public void Update(KeyboardState keyboardState, MouseState mouseState, GamePadState gamePadState)
        {
            // Must run exactly once per frame, as Controller.Update does.
            lastKeyboardState = newKeyboardState;
            newKeyboardState = keyboardState;
            lastMouseState = newMouseState;
            newMouseState = mouseState;
            controller.Update(gamePadState);
        }

        public Controller Controller
        {
            get { return controller; }
        }

        public bool IsNewPress(Keys key)
        {
            // A key held across two Updates is reported once, so two Down frames move the menu
            // highlight one step.
            return newKeyboardState.IsKeyDown(key) && lastKeyboardState.IsKeyUp(key);
        }

        public bool MouseLeftButtonIsNewPress()
        {
            return newMouseState.LeftButton == ButtonState.Pressed && lastMouseState.LeftButton == ButtonState.Released;
        }

        public Vector2 MouseXYPosition()
        {
            return new Vector2(newMouseState.X, newMouseState.Y);
        }
    }
}
