/*
 * Builds a lofted solid between two five-point closed cross-sections placed at the two ends of a
 * sloped, skewed run, then rotates it, moves it into place, attaches every input value as extended
 * data and colours it. DrawMethod returns the key "GB" paired with the drawing callback, which
 * reads all its dimensions from the numeric dictionary, so each key it indexes must be present or
 * a KeyNotFoundException is thrown.
 */
using System;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Drawing;
using MainFormWithIterface;
using Mrx.Plugin;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_GB
{
    public class DrawMethod_GB : IDrawMethod
    {
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new string[] { "GB" }, (s, d, tempIds) =>
             {
                 var H = d["H"];
                 var h = d["h"];
                 var H1 = d["H1"];
                 var H2 = d["H2"];
                 var L1 = d["L1"];
                 var L2 = d["L2"];
                 var W = d["W"];
                 var W1 = d["W1"];
                 // Angles arrive in degrees and are converted to radians for Math trigonometry.
                 var ha = d["ha"] * Math.PI / 180;
                 var va = d["va"] * Math.PI / 180;
                 var a = d["a"] * Math.PI / 180;

                 var Z1 = H + h;
                 // Dividing by cos(ha) widens the section as measured along y when the run is
                 // skewed; for example W = 2 and ha = 60° give W0 = 4.
                 var W0 = W / Math.Cos(ha);
                 var W2 = W1 / Math.Cos(ha);
                 var Wt = W0 + W2 * 2;

                 var Lt1 = L1 * Math.Cos(ha);
                 var Lt2 = L2 * Math.Cos(ha);

                 // The far end is raised and the near end lowered by the slope, so the run passes
                 // through height Z1 at the origin.
                 var Z10 = Z1 + Lt1 * Math.Tan(va);
                 var Z20 = Z1 - Lt2 * Math.Tan(va);

                 var Hy1 = Lt1 * Math.Tan(ha);
                 var Hy2 = Lt2 * Math.Tan(ha);

                 var cx = d["x"];
                 var cy = d["y"];
                 var cz = d["z"];
                 var beiPianJiao = d["北偏角"];

                 // Each section has an apex at H2 on the centreline, shoulders at H1 and base
                 // corners at the end height, each half of Wt to either side.
                 Point[] point1 = new Point[5] {
                     new Point(Lt1, Hy1, Z10 + H2),
                     new Point(Lt1, Hy1 - 0.5 * Wt, Z10 + H1),
                     new Point(Lt1, Hy1 - 0.5 * Wt, Z10),
                     new Point(Lt1,Hy1 + 0.5 * Wt, Z10),
                     new Point(Lt1,Hy1 + 0.5 * Wt, Z10 + H1),
                 };

                 Point[] point2 = new Point[5] {
                     new Point(-Lt2, -Hy2, Z20 + H2),
                     new Point(-Lt2, -Hy2 - 0.5 * Wt, Z20 + H1),
                     new Point(-Lt2, -Hy2 - 0.5 * Wt, Z20),
                     new Point(-Lt2,-Hy2 + 0.5 * Wt, Z20),
                     new Point(-Lt2,-Hy2 + 0.5 * Wt, Z20 + H1),
                 };


                 var polylineID1 = CCreateObject.CreatePline(ref point1[0], point1.Length, true);
                 var polylineID2 = CCreateObject.CreatePline(ref point2[0], point2.Length, true);

                 ulong[] polylineIDs = new ulong[] { polylineID1, polylineID2 };
                 var solidID = CCreateObject.LoftSolid(ref polylineIDs[0], polylineIDs.Length);
                 // The profiles are needed only for lofting, so only the solid remains afterwards.
                 CCreateObject.ObjectDelete(polylineID1);
                 CCreateObject.ObjectDelete(polylineID2);

                 // Rotating about Z before the move turns the solid about the origin, not about
                 // the placement point.
                 CCreateObject.ObjectTransform_Z(solidID, beiPianJiao);
                 CCreateObject.ObjectMove(solidID, default(Point), new Point(cx, cy, cz));

                 foreach (var item in s)
                 {
                     Tools.AddXData(solidID, item.Key, item.Value);
                 }
                 foreach (var item in d)
                 {
                     Tools.AddXData(solidID, item.Key, item.Value.ToString());
                 }


                 // The string dictionary must hold a "color" entry that WebColorConverter can
                 // parse.
                 Color color = (Color)new WebColorConverter().ConvertFromString(s["color"]);

                 Tools.SetObjectColor(solidID, color.R, color.G, color.B);

             });
        }
    }
}
