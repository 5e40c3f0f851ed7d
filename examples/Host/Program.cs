// Does the host program's part: calls the GB handler with key=value inputs and prints the drawing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;

class Program
{
    static void Main(string[] args)
    {
        IDrawMethod plugin = new DrawMethod_GB.DrawMethod_GB();
        var (names, draw) = plugin.DrawMethod();
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        // Each argument is split at its first '=' only, so a value may itself contain '='. A key
        // given twice keeps its last value.
        foreach (var pair in args.Select(arg => arg.Split(new[] { '=' }, 2)))
        {
            // Values that parse as invariant-culture floats, such as "x=1.5" or "h=1e3", go to the
            // number map. Anything else, such as "color=#3366CC", goes to the string map.
            if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                d[pair[0]] = number;
            }
            else
            {
                s[pair[0]] = pair[1];
            }
        }
        // The action writes into the static Drawing.Objects store, which the loop below reads
        // back. It gets an empty id list.
        draw(s, d, new List<ulong>());
        Console.WriteLine(string.Join(", ", names) + " drew:");
        foreach (var item in Drawing.Objects)
        {
            var o = item.Value;
            Console.WriteLine($"{item.Key} {o.Kind} {o.Color}");
            Console.WriteLine(string.Join(" ", o.Vertices.Select(p => $"({p.X:0.##}, {p.Y:0.##}, {p.Z:0.##})")));
            Console.WriteLine(string.Join(" ", o.XData));
        }
    }
}
