/*
 * Pure logic tests build Input, Player and Human directly. The others run inside fixture.Run on
 * the shared TestGame, stepping it with chosen elapsed seconds and swapping private fields by
 * reflection. Each of those begins with StartJump.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Ideia.Tests
{
    /// <summary>
    /// The Game collection gives these tests the one GameFixture, and xUnit runs a collection's
    /// tests one after another.
    /// </summary>
    [Collection("Game")]
    public class JumpTests
    {
        readonly GameFixture fixture;

        public JumpTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void EitherStickPushesTheSkydiverThatWayWithStickUpMovingItUp()
        {
            // Stick Y is positive upward while screen Y grows downward, so (1, 1) should move the
            // human right and up on screen.
            Vector2 size = new Vector2(800, 480), rightAndUp = new Vector2(1, 1);
            foreach (GamePadState pad in new[] {
                new GamePadState(rightAndUp, Vector2.Zero, 0, 0, new Buttons[0]),
                new GamePadState(Vector2.Zero, rightAndUp, 0, 0, new Buttons[0]) })
            {
                var input = new Input();
                var player = new Player();
                var human = new Human(size / 2);
                // Keyboard and mouse stay at their defaults; only the pad feeds the Controller.
                input.Update(default, default, pad);
                player.Update(input);
                human.Update(1 / 60.0, player.WindForce + player.WindForce2, size);
                Assert.True(human.Position.X > size.X / 2);
                Assert.True(human.Position.Y < size.Y / 2);
            }
        }

        [Fact]
        public void TheSkydiverTurnsOneStepAFrameTowardItsAngleAndSettlesOnItWhenNear()
        {
            Vector2 size = new Vector2(800, 480);
            // A quarter turn away: one step of 0.04 toward it, not a snap.
            var far = new Human(new Vector2(600, 240));
            far.Update(1 / 60.0, Vector2.Zero, size);
            // The rotation starts at 0, so one step toward the angle gives -0.04.
            Assert.Equal(-0.04f, far.Rotation, 5);
            // Less than a step away: it settles on the angle, not past it.
            var near = new Human(new Vector2(404, 440));
            near.Update(1 / 60.0, Vector2.Zero, size);
            Assert.Equal(Statics.AngleByMousePosition(near.Position, size) - MathHelper.PiOver2, near.Rotation, 5);
        }

        [Fact]
        public void AGoalReachedScoresMaxTimeLessItsWholeSecondsAndMovesOneTimedOutMovesAndScoresNothing()
        {
            fixture.Run(() =>
            {
                TestGame game = fixture.Game;
                game.StartJump();
                Goal goal = game.Get<Goal>("goal");
                Player player = game.Get<Player>("player");
                // Far from every goal, which lies in the middle half of the screen.
                GameFixture.Field<Game1>("human").SetValue(game, new Human(Vector2.Zero));
                Vector2 first = goal.Position;
                // After two 6 s steps the goal is 12 s old and still stands. Another 0.25 s times
                // it out, so it moves, with no points because the human is far away.
                game.Step(6);
                game.Step(6);
                Assert.Equal(first, goal.Position);
                game.Step(0.25);
                Assert.NotEqual(first, goal.Position);
                Assert.Equal(0, player.Points);

                // The new goal ages 2.5 s before the human is placed on it. The next 0.25 s makes
                // its time about 2.75 s, which truncates to 2.
                game.Step(2.5);
                Vector2 second = goal.Position;
                GameFixture.Field<Game1>("human").SetValue(game, new Human(second));
                game.Step(0.25);
                Assert.Equal(Goal.maxTime - 2, player.Points);
                Assert.NotEqual(second, goal.Position);
            });
        }

        [Fact]
        public void ACloudThatFadesOutIsResetAndComesBack()
        {
            fixture.Run(() =>
            {
                TestGame game = fixture.Game;
                game.StartJump();
                Nuvem[] nuvens = game.Get<Nuvem[]>("nuvens");
                // Scale is only a probe here: a drop between steps counts as that cloud having
                // been reset.
                float[] scales = nuvens.Select(n => n.Scale()).ToArray();
                bool[] reset = new bool[nuvens.Length];
                for (int step = 0; step < 10; step++)
                {
                    game.Step(1);
                    for (int i = 0; i < nuvens.Length; i++)
                    {
                        // IsActive holds after every step because Game1 resets an inactive cloud
                        // within the same Update.
                        Assert.True(nuvens[i].IsActive);
                        reset[i] |= nuvens[i].Scale() < scales[i];
                        scales[i] = nuvens[i].Scale();
                    }
                }
                Assert.All(reset, Assert.True);
            });
        }

        [Fact]
        public void AtTheLevelsEndTheParachuteOpensThenTheNextLevelAndAfterTheLastTheMenu()
        {
            fixture.Run(() =>
            {
                TestGame game = fixture.Game;
                game.StartJump();
                Scenario scenario = game.Get<Scenario>("scenario");
                Transition transition = game.Get<Transition>("transition");
                // A single 1000 s step finishes the level in one frame.
                game.Step(1000);
                Assert.True(scenario.FinishLevel);
                // The parachute takes longer than one 0.06 s step but no more than eleven, about
                // 0.66 s, after which the next level starts.
                game.Step(0.06);
                Assert.False(transition.TransFinish);
                Assert.Equal(0, scenario.Level);
                for (int step = 0; step < 10; step++)
                    game.Step(0.06);
                Assert.Equal(1, scenario.Level);
                Assert.False(scenario.FinishLevel);

                game.Step(1000);
                for (int step = 0; step < 10; step++)
                    game.Step(0.06);
                Assert.False(game.Get<bool>("enterGame"));
                // Enter confirms JUMP again from the kept menu, and NewJump gives a new scenario
                // at level 0.
                game.Step(0.01, Keys.Enter);
                Assert.Equal(0, game.Get<Scenario>("scenario").Level);
                Assert.NotSame(scenario, game.Get<Scenario>("scenario"));
            });
        }
    }
}
