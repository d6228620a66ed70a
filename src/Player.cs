/*
 * Turns the gamepad sticks into two wind vectors and keeps a running score. Update maps the right
 * stick to WindForce and the left stick to WindForce2, halving each to the range -0.5 to 0.5. Y is
 * negated because stick-up is positive while screen Y grows downward.
 */
using Microsoft.Xna.Framework;

namespace Ideia
{
    class Player
    {
        Vector2 windForce, windForce2;
        int points;

        public int Points
        {
            get { return points; }
        }
        public Vector2 WindForce
        {
            get { return windForce; }
            set { windForce = value; }
        }
        public Vector2 WindForce2
        {
            get { return windForce2; }
            set { windForce2 = value; }
        }

        public Player()
        {
            windForce = new Vector2();
            points = 0;
        }

        public void Update(Input input)
        {
            windForce.X = input.Controller.RightStick.X / 2;
            windForce.Y = -input.Controller.RightStick.Y / 2;

            windForce2.X = input.Controller.LeftStick.X / 2;
            windForce2.Y = -input.Controller.LeftStick.Y / 2;
        }

        /// <summary>
        /// There is no limit, and a negative value lowers the score.
        /// </summary>
        public void AddPoints(int Pts)
        {
            points += Pts;
        }
    }
}
