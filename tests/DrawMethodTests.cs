/*
 * Runs the GB plug-in's draw action against the stub's in-memory drawing and checks what it leaves
 * in the static Drawing.Objects. The first test checks for one solid, its turned and moved
 * vertices, XData copied from both input maps, and its colour. The second checks that a call
 * without a colour throws while the solid stays in the store.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MainFormWithIterface;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTests
{
    readonly IDrawMethod plugin = new DrawMethod_GB.DrawMethod_GB();
    readonly Dictionary<string, double> d = new Dictionary<string, double>
    {
        ["H"] = 10, ["h"] = 2, ["H1"] = 3, ["H2"] = 4, ["L1"] = 5, ["L2"] = 6, ["W"] = 2, ["W1"] = 1,
        ["ha"] = 60, ["va"] = 45, ["a"] = 0, ["x"] = 100, ["y"] = 200, ["z"] = 0, ["北偏角"] = 90,
    };

    public DrawMethodTests()
    {
        // Drawing.Objects is static and shared by every test, so clearing it lets Assert.Single
        // count only this test's solid. Ids still keep rising, because lastId is not reset.
        Drawing.Objects.Clear();
    }

    [Fact]
    public void DrawsTurnedMovedColouredSolid()
    {
        var s = new Dictionary<string, string> { ["color"] = "#3366CC", ["kind"] = "beam" };
        var (names, draw) = plugin.DrawMethod();
        draw(s, d, new List<ulong>());

        Assert.Equal(new[] { "GB" }, names);
        var solid = Assert.Single(Drawing.Objects.Values);
        Assert.Equal("solid", solid.Kind);
        // Lt1 = 2.5, Hy1 = 2.5·tan60, Z = 12 + 2.5 + H2; turned 90°, then moved.
        var top = solid.Vertices[0];
        // The stub's 90° turn maps a point (px, py) to (−py, px). So these expectations mean px =
        // 2.5 and py = 2.5√3 before a shift of (100, 200), the x and y inputs.
        Assert.Equal(100 - 2.5 * Math.Sqrt(3), top.X, 9);
        Assert.Equal(202.5, top.Y, 9);
        Assert.Equal(18.5, top.Z, 9);
        // Lt2 = 3, Hy2 = 3·tan60, Wt / 2 = 4, Z = 12 − 3.
        var far = solid.Vertices[7];
        Assert.Equal(100 + 3 * Math.Sqrt(3) + 4, far.X, 9);
        Assert.Equal(197, far.Y, 9);
        Assert.Equal(9, far.Z, 9);
        foreach (var item in s)
        {
            Assert.Equal(item.Value, solid.XData[item.Key]);
        }
        foreach (var item in d)
        {
            // Numbers are expected in their ToString form under the current culture, so 10 is
            // stored as "10".
            Assert.Equal(item.Value.ToString(), solid.XData[item.Key]);
        }
        Assert.Equal(Color.FromArgb(0x33, 0x66, 0xCC), solid.Color);
    }

    [Fact]
    public void MissingColourThrowsAfterTheSolidIsBuilt()
    {
        var (_, draw) = plugin.DrawMethod();
        // The string map has no "color" key, so the action throws. The next assertion checks that
        // the solid it built is still in the store.
        Assert.Throws<KeyNotFoundException>(() => draw(new Dictionary<string, string>(), d, new List<ulong>()));
        Assert.Equal("solid", Assert.Single(Drawing.Objects.Values).Kind);
    }
}
