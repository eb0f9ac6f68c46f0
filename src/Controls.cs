using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Asset_Flip_Simulator
{
    /// <summary>
    /// used to store all of player controls and uses function that can be called for whatever the user actions could be
    /// </summary>
    public class Controls
    {
        /// <summary>
        /// creates a new set of controls
        /// </summary>
        public Controls()
        {
        }

        /// <summary>
        /// gets the user pressing a number key on the keyboard or number pad
        /// </summary>
        public bool NumPressed
        {
            // Each check takes a fresh keyboard state, so the result reflects the keys at the
            // moment of the call. Any one of the twenty keys is enough, and the first match ends
            // the checks.
            get
            {
                // Number pad and top-row digits are treated alike, so 0 to 9 count from either
                // one.
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.NumPad0))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.D0))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.NumPad1))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.D1))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.NumPad2))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.D2))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.NumPad3))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.D3))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.NumPad4))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.D4))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.NumPad5))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.D5))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.NumPad6))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.D6))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.NumPad7))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.D7))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.NumPad8))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.D8))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.NumPad9))
                    return true;
                // Only reached when no other digit key was down, so false here means no number key
                // at all.
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.D9))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// True when any one of the four directions is held, whether by keyboard, D-pad or left
        /// stick.
        /// </summary>
        public bool ArrowButtonPressed
        {
            get
            {
                // Each direction reads its own fresh states, so one call here can poll the
                // keyboard and gamepad many times.
                if (UpButton || DownButton || LeftButton || RightButton)
                    return true;

                else
                    return false;
            }
        }

        /// <summary>
        /// gets the user pressing up button on keyboard or on controller
        /// </summary>
        public bool UpButton
        {
            get
            {
                // Only the arrow keys count for up; the shown checks do not include letter keys.
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Up))
                    return true;
                if (GamePad.GetState(PlayerIndex.One).DPad.Up == ButtonState.Pressed)
                    return true;
                // Any positive Y on the left stick counts, with no threshold of its own, so a
                // slight tilt registers as up.
                if (GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y > 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// gets the user pressing down on button on keyboard or on controller
        /// </summary>
        public bool DownButton
        {
            get
            {
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Down))
                    return true;
                if (GamePad.GetState(PlayerIndex.One).DPad.Down == ButtonState.Pressed)
                    return true;
                // Negative Y is down, so a stick held exactly at zero counts as neither up nor
                // down.
                if (GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y < 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// gets the user pressing left button on keyboard or on controller
        /// </summary>
        public bool LeftButton
        {
            get
            {
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Left))
                    return true;
                if (GamePad.GetState(PlayerIndex.One).DPad.Left == ButtonState.Pressed)
                    return true;
                // Negative X is left; a diagonal stick can make LeftButton and UpButton true
                // together.
                if (GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.X < 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// gets the user pressing right button on keyboard or on controller
        /// </summary>
        public bool RightButton
        {
            get
            {
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Right))
                    return true;
                if (GamePad.GetState(PlayerIndex.One).DPad.Right == ButtonState.Pressed)
                    return true;
                // Positive X is right, the mirror of the left check, so right and left can never
                // both come from the stick.
                if (GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.X > 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// gets the user pressing space or enter key, or A or start button on controller
        /// </summary>
        public bool ContinueButton
        {
            get
            {
                // Space and Enter on the keyboard, or A and Start on the first gamepad, all
                // confirm the same way.
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Space))
                    return true;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Enter))
                    return true;
                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed)
                    return true;
                // Start is checked last, and it only counts when none of the earlier buttons were
                // down.
                if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed)
                    return true;
                else
                    return false;
            }
        }
    }
}
