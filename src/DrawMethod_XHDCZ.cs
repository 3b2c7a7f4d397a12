/*
 * Registers a drawing routine under the key "XHDCZ" that builds a skewed rectangular solid from
 * parameter dictionaries. It traces a rectangular section at x = 0 and a shifted copy at x = -A,
 * lofts between them and deletes both profiles. It then turns the solid by the "北偏角" value, moves
 * it to (x, y, z), stores every input as extended data and colours it from s["color"].
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI.WebControls;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_XHDCZ
{
    public class DrawMethod_XHDCZ : IDrawMethod
    {
        /// <summary>
        /// The action reads each listed key from d and "color" from s, so a missing key throws
        /// KeyNotFoundException.
        /// </summary>
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (
                new string[]
                {
                    "XHDCZ"
                },
                (s, d, tempIds) =>
                {
                    double H1 = d["H1"];
                    double H2 = d["H2"];
                    double h = d["h"];
                    double L = d["L"];
                    double W = d["W"];
                    // Angles arrive in degrees and become radians for Math.Cos and Math.Tan.
                    double ha = d["ha"] * Math.PI / 180;
                    double va = d["va"] * Math.PI / 180;
                    double a = d["a"] * Math.PI / 180;
                    // For L = 10, W = 4 and ha = 60°, A = 5 and B = 8; near ha = ±90° the cosine
                    // nears zero and B grows without bound.
                    double A = L * Math.Cos(ha);
                    double B = W / Math.Cos(ha);
                    double ha2 = -ha;
                    double va2 = -va;
                    double x = d["x"];
                    double y = d["y"];
                    double z = d["z"];
                    double beipiangjiao = d["北偏角"];

                    // Near section: B wide and centred on y = 0, spanning z from h - H2 down to h
                    // - H2 - H1.
                    Point[] p1 = new Point[]
                    {
                            new Point(0, -B / 2, h - H2),
                            new Point(0, -B / 2, h - H2 - H1),
                            new Point(0, B / 2, h - H2 - H1),
                            new Point(0, B / 2, h - H2)
                    };
                    // Far section: the same rectangle shifted by A·tan(-ha) in y and A·tan(-va) in
                    // z; with A = 5 and ha = 60° the y shift is about -8.66.
                    Point[] p2 =
                        new Point[]
                        {
                            new Point(-A,
                                    A * Math.Tan(ha2) - B / 2,
                                    A * Math.Tan(va2) + h - H2),
                            new Point(-A,
                                    A * Math.Tan(ha2) - B / 2,
                                    A * Math.Tan(va2) + h - H2 - H1),
                            new Point(-A,
                                    A * Math.Tan(ha2) + B / 2,
                                    A * Math.Tan(va2) + h - H2 - H1),
                            new Point(-A,
                                    A * Math.Tan(ha2) + B / 2,
                                    A * Math.Tan(va2) + h - H2)
                        };

                    ulong u1 = CCreateObject.CreatePline(ref p1[0], p1.Length, true);
                    ulong u2 = CCreateObject.CreatePline(ref p2[0], p2.Length, true);

                    ulong[] ids = { u1, u2 };

                    ulong u = CCreateObject.LoftSolid(ref ids[0], ids.Length);

                    // The profiles are deleted only after the loft has produced the solid.
                    CCreateObject.ObjectDelete(u1);
                    CCreateObject.ObjectDelete(u2);


                    // The rotation comes before the move, while the solid still sits where it was
                    // built around the origin.
                    CCreateObject.ObjectTransform_Z(u, beipiangjiao);

                    CCreateObject.ObjectMove(u, new Point(0, 0, 0), new Point(x, y, z));


                    foreach (KeyValuePair<string, string> keyValuePair in s)
                    {
                        Tools.AddXData(u, keyValuePair.Key, keyValuePair.Value);
                    }
                    foreach (KeyValuePair<string, double> keyValuePair in d)
                    {
                        Tools.AddXData(u, keyValuePair.Key, keyValuePair.Value.ToString());
                    }
                    Color baseColor = (Color)new WebColorConverter().ConvertFromString(s["color"]);
                    Tools.SetObjectColor(u, baseColor.R, baseColor.G,
                        baseColor.B);
                });
        }
    }
}
