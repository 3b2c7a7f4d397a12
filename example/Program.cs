// Does the CAD host's part and no more.
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Each argument must have the form key=value; values that parse as numbers go to d and
            // all others to s, the two dictionaries the plug-in's action takes, and a repeated key
            // keeps its last value.
            Dictionary<string, string> s = new Dictionary<string, string>();
            Dictionary<string, double> d = new Dictionary<string, double>();
            foreach (string arg in args)
            {
                // The limit of 2 keeps any further '=' signs inside the value, so an argument with
                // no '=' at all leaves pair[1] out of range.
                string[] pair = arg.Split(new[] { '=' }, 2);
                // The parse uses the current culture, so whether "1,5" counts as a number depends
                // on the machine.
                if (double.TryParse(pair[1], out double value))
                {
                    d[pair[0]] = value;
                }
                else
                {
                    s[pair[0]] = pair[1];
                }
            }

            IDrawMethod plugin = new DrawMethod_XHDCZ.DrawMethod_XHDCZ();
            var (names, action) = plugin.DrawMethod();
            Console.WriteLine(string.Join(", ", names));
            action(s, d, new List<ulong>());

            // The action leaves its results in the static object store, so reading that store back
            // shows every object that remains after drawing.
            foreach (CadObject o in CCreateObject.Objects.Values)
            {
                Console.WriteLine($"object {o.Id}, colour {o.Color}");
                foreach (Point p in o.Points)
                {
                    // Each coordinate is printed with at most three decimals.
                    Console.WriteLine($"  ({p.X:0.###}, {p.Y:0.###}, {p.Z:0.###})");
                }
                foreach (KeyValuePair<string, string> keyValuePair in o.XData)
                {
                    Console.WriteLine($"  {keyValuePair.Key} = {keyValuePair.Value}");
                }
            }
        }
    }
}
