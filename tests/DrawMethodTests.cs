/*
 * Runs the plug-in's draw action against the in-memory host and checks the single object it leaves
 * behind. The first test checks the solid's corner coordinates, its extra data and its colour. The
 * second test shows that a missing number or a missing colour string makes the action throw. Both
 * tests build their input from the same set of numbers.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System.Collections.Generic;
using System.Drawing;
using Xunit;

namespace DrawMethodTests
{
    public class DrawMethodTests
    {
        /// <summary>
        /// These values give the corner coordinates listed in the first test; changing any of them
        /// changes the expected points there.
        /// </summary>
        private static Dictionary<string, double> Numbers()
        {
            return new Dictionary<string, double>
            {
                { "H1", 3 }, { "H2", 1 }, { "h", 5 }, { "L", 10 }, { "W", 4 }, { "ha", 60 }, { "va", 30 },
                { "a", 0 }, { "x", 100 }, { "y", 200 }, { "z", 10 }, { "北偏角", 90 }
            };
        }

        [Fact]
        public void DrawsTheLoftedSolidTurnedMovedAndColoured()
        {
            // The object store is static and outlives each test, so it is emptied first for the
            // single-object check to hold.
            CCreateObject.Objects.Clear();
            IDrawMethod plugin = new DrawMethod_XHDCZ.DrawMethod_XHDCZ();
            var (names, action) = plugin.DrawMethod();
            Dictionary<string, double> d = Numbers();

            action(new Dictionary<string, string> { { "color", "#FF8000" } }, d, new List<ulong>());

            Assert.Equal(new[] { "XHDCZ" }, names);
            // Only one object may remain, so any helper objects the action creates must already be
            // deleted.
            CadObject solid = Assert.Single(CCreateObject.Objects.Values);
            // A = 5, B = 8, shifts 5 tan(-60°) and 5 tan(-30°), then (x, y) -> (-y, x) + (100, 200, 10).
            double[,] expected =
            {
                { 104, 200, 14 }, { 104, 200, 11 }, { 96, 200, 11 }, { 96, 200, 14 },
                { 112.6603, 195, 11.1132 }, { 112.6603, 195, 8.1132 },
                { 104.6603, 195, 8.1132 }, { 104.6603, 195, 11.1132 }
            };
            Assert.Equal(8, solid.Points.Length);
            for (int i = 0; i < 8; i++)
            {
                // The precision argument compares the values rounded to four decimals, matching
                // how the expected values are written.
                Assert.Equal(expected[i, 0], solid.Points[i].X, 4);
                Assert.Equal(expected[i, 1], solid.Points[i].Y, 4);
                Assert.Equal(expected[i, 2], solid.Points[i].Z, 4);
            }
            Assert.Equal("#FF8000", solid.XData["color"]);
            // Every input number must also appear in the extra data, stored as the text that
            // double.ToString gives for it.
            foreach (KeyValuePair<string, double> keyValuePair in d)
            {
                Assert.Equal(keyValuePair.Value.ToString(), solid.XData[keyValuePair.Key]);
            }
            // The hex string "#FF8000" must become the colour with red 255, green 128 and blue 0.
            Assert.Equal(Color.FromArgb(255, 128, 0), solid.Color);
        }

        [Fact]
        public void MissingParametersThrow()
        {
            var action = new DrawMethod_XHDCZ.DrawMethod_XHDCZ().DrawMethod().Item2;
            Dictionary<string, double> withoutW = Numbers();
            withoutW.Remove("W");

            // The colour is present here, so the exception can only come from the missing "W".
            Assert.Throws<KeyNotFoundException>(() =>
                action(new Dictionary<string, string> { { "color", "Red" } }, withoutW, new List<ulong>()));
            // All numbers are present here, so the exception comes from the empty string
            // dictionary, which has no "color" key.
            Assert.Throws<KeyNotFoundException>(() =>
                action(new Dictionary<string, string>(), Numbers(), new List<ulong>()));
        }
    }
}
