// Stands in for the CAD program that loads the plug-in (its plug-in interface and its API): a plain
// in-memory drawing, with only the members the plug-in calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class CadObject
    {
        public ulong Id;
        public Point[] Points;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public Color Color;
    }

    public static class CCreateObject
    {
        public static readonly Dictionary<ulong, CadObject> Objects = new Dictionary<ulong, CadObject>();
        private static ulong lastId;

        public static unsafe ulong CreatePline(ref Point first, int count, bool closed)
        {
            Point[] points = new Point[count];
            fixed (Point* p = &first)
            {
                for (int i = 0; i < count; i++)
                {
                    points[i] = p[i];
                }
            }
            return Add(points);
        }

        public static unsafe ulong LoftSolid(ref ulong first, int count)
        {
            List<Point> points = new List<Point>();
            fixed (ulong* id = &first)
            {
                for (int i = 0; i < count; i++)
                {
                    points.AddRange(Objects[id[i]].Points);
                }
            }
            return Add(points.ToArray());
        }

        public static void ObjectDelete(ulong id)
        {
            Objects.Remove(id);
        }

        public static void ObjectTransform_Z(ulong id, double degrees)
        {
            double r = degrees * Math.PI / 180;
            Objects[id].Points = Objects[id].Points.Select(p => new Point(
                p.X * Math.Cos(r) - p.Y * Math.Sin(r), p.X * Math.Sin(r) + p.Y * Math.Cos(r), p.Z)).ToArray();
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Objects[id].Points = Objects[id].Points
                .Select(p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z)).ToArray();
        }

        private static ulong Add(Point[] points)
        {
            lastId++;
            Objects[lastId] = new CadObject { Id = lastId, Points = points };
            return lastId;
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Objects[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
        {
            CCreateObject.Objects[id].Color = Color.FromArgb(r, g, b);
        }
    }
}

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }
}
