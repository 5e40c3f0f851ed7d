// Stand-in for the CAD system's plug-in API: an in-memory drawing with only the members the plug-in calls.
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

    public class DrawingObject
    {
        public string Kind;
        public Point[] Vertices;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public Color Color;
    }

    public static class Drawing
    {
        public static readonly Dictionary<ulong, DrawingObject> Objects = new Dictionary<ulong, DrawingObject>();
        static ulong lastId;

        internal static ulong Add(string kind, Point[] vertices)
        {
            Objects[++lastId] = new DrawingObject { Kind = kind, Vertices = vertices };
            return lastId;
        }

        // Callers pass an array's first item by ref.
        internal static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
            {
                for (var i = 0; i < count; i++)
                {
                    items[i] = p[i];
                }
            }
            return items;
        }
    }

    public static class CCreateObject
    {
        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            return Drawing.Add("polyline", Drawing.Read(ref first, count));
        }

        public static ulong LoftSolid(ref ulong firstProfile, int count)
        {
            var vertices = Drawing.Read(ref firstProfile, count).SelectMany(id => Drawing.Objects[id].Vertices);
            return Drawing.Add("solid", vertices.ToArray());
        }

        public static void ObjectDelete(ulong id)
        {
            Drawing.Objects.Remove(id);
        }

        // Turns about the Z axis through the origin; the angle is in degrees.
        public static void ObjectTransform_Z(ulong id, double angle)
        {
            var r = angle * Math.PI / 180;
            Map(id, v => new Point(v.X * Math.Cos(r) - v.Y * Math.Sin(r), v.X * Math.Sin(r) + v.Y * Math.Cos(r), v.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Map(id, v => new Point(v.X + to.X - from.X, v.Y + to.Y - from.Y, v.Z + to.Z - from.Z));
        }

        static void Map(ulong id, Func<Point, Point> change)
        {
            Drawing.Objects[id].Vertices = Drawing.Objects[id].Vertices.Select(change).ToArray();
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            Drawing.Objects[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, int r, int g, int b)
        {
            Drawing.Objects[id].Color = Color.FromArgb(r, g, b);
        }
    }
}
