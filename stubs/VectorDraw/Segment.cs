// Stand-in for the VectorDraw CAD engine (document model only, no rendering): line and arc pieces of outlines and their intersections.
using System;
using System.Collections.Generic;

namespace VectorDraw.Geometry
{
    /// <summary>A straight piece (Start to End) or an arc (Center, Radius, StartAngle, signed Sweep in radians).</summary>
    internal sealed class Segment
    {
        private const double Eps = 1e-9;

        public bool IsArc;
        public gPoint Start;
        public gPoint End;
        public gPoint Center;
        public double Radius;
        public double StartAngle;
        public double Sweep;

        public static Segment Line(gPoint start, gPoint end)
        {
            return new Segment { Start = start, End = end };
        }

        public static Segment Arc(gPoint center, double radius, double startAngle, double sweep)
        {
            Segment s = new Segment { IsArc = true, Center = center, Radius = radius, StartAngle = startAngle, Sweep = sweep };
            s.Start = center.Polar(startAngle, radius);
            s.End = center.Polar(startAngle + sweep, radius);
            return s;
        }

        /// <summary>The piece from start to end with the given bulge (tan of a quarter of the sweep).</summary>
        public static Segment FromBulge(gPoint start, gPoint end, double bulge)
        {
            double length = start.Distance2D(end);
            if (Math.Abs(bulge) < Eps || length < Eps)
            {
                return Line(start, end);
            }
            double mx = (start.x + end.x) / 2.0, my = (start.y + end.y) / 2.0;
            double nx = -(end.y - start.y) / length, ny = (end.x - start.x) / length;
            double offset = (length / 2.0) * (1 - bulge * bulge) / (2 * bulge);
            gPoint center = new gPoint(mx + nx * offset, my + ny * offset, start.z);
            double radius = (length / 2.0) * (1 + bulge * bulge) / (2 * Math.Abs(bulge));
            double startAngle = Math.Atan2(start.y - center.y, start.x - center.x);
            Segment s = Arc(center, radius, startAngle, 4 * Math.Atan(bulge));
            s.Start = start;
            s.End = end;
            return s;
        }

        /// <summary>Where along the arc (0 at start, 1 at end) the angle lies, or -1 when outside.</summary>
        private double ArcParameter(double angle)
        {
            double diff = Sweep >= 0 ? angle - StartAngle : StartAngle - angle;
            diff = diff % (2 * Math.PI);
            if (diff < 0)
            {
                diff += 2 * Math.PI;
            }
            double sweep = Math.Abs(Sweep);
            if (diff <= sweep + Eps)
            {
                return sweep < Eps ? 0 : diff / sweep;
            }
            if (diff >= 2 * Math.PI - Eps)
            {
                return 0;
            }
            return -1;
        }

        /// <summary>Where along the piece the point lies (0 to 1 inside), assuming it is on the carrier.</summary>
        private double Parameter(gPoint p)
        {
            if (IsArc)
            {
                return ArcParameter(Math.Atan2(p.y - Center.y, p.x - Center.x));
            }
            double dx = End.x - Start.x, dy = End.y - Start.y;
            double len2 = dx * dx + dy * dy;
            return len2 < Eps ? 0 : ((p.x - Start.x) * dx + (p.y - Start.y) * dy) / len2;
        }

        private bool Contains(gPoint p, bool extend)
        {
            double t = Parameter(p);
            if (IsArc)
            {
                return extend || t >= 0;
            }
            return extend || (t >= -Eps && t <= 1 + Eps);
        }

        /// <summary>Extreme points used for bounding boxes: the ends and the quadrant points an arc passes.</summary>
        public IEnumerable<gPoint> ExtentPoints()
        {
            yield return Start;
            yield return End;
            if (IsArc)
            {
                for (int q = 0; q < 4; q++)
                {
                    double angle = q * Math.PI / 2;
                    if (ArcParameter(angle) >= 0)
                    {
                        yield return Center.Polar(angle, Radius);
                    }
                }
            }
        }

        /// <summary>Intersections of a and b, ordered along b; an extended piece counts as its whole line or circle.</summary>
        public static List<gPoint> Intersect(Segment a, bool extendA, Segment b, bool extendB)
        {
            List<gPoint> candidates;
            if (!a.IsArc && !b.IsArc)
            {
                candidates = LineLine(a, b);
            }
            else if (a.IsArc && b.IsArc)
            {
                candidates = CircleCircle(a, b);
            }
            else
            {
                Segment line = a.IsArc ? b : a;
                Segment arc = a.IsArc ? a : b;
                candidates = LineCircle(line, arc);
            }
            List<gPoint> hits = new List<gPoint>();
            foreach (gPoint p in candidates)
            {
                if (a.Contains(p, extendA) && b.Contains(p, extendB))
                {
                    hits.Add(p);
                }
            }
            hits.Sort((p, q) => b.Parameter(p).CompareTo(b.Parameter(q)));
            return hits;
        }

        private static List<gPoint> LineLine(Segment a, Segment b)
        {
            List<gPoint> result = new List<gPoint>();
            double d1x = a.End.x - a.Start.x, d1y = a.End.y - a.Start.y;
            double d2x = b.End.x - b.Start.x, d2y = b.End.y - b.Start.y;
            double denominator = d1x * d2y - d1y * d2x;
            if (Math.Abs(denominator) < Eps)
            {
                return result;
            }
            double t = ((b.Start.x - a.Start.x) * d2y - (b.Start.y - a.Start.y) * d2x) / denominator;
            result.Add(new gPoint(a.Start.x + t * d1x, a.Start.y + t * d1y, a.Start.z));
            return result;
        }

        private static List<gPoint> LineCircle(Segment line, Segment circle)
        {
            List<gPoint> result = new List<gPoint>();
            double dx = line.End.x - line.Start.x, dy = line.End.y - line.Start.y;
            double fx = line.Start.x - circle.Center.x, fy = line.Start.y - circle.Center.y;
            double a = dx * dx + dy * dy;
            if (a < Eps)
            {
                return result;
            }
            double b = 2 * (fx * dx + fy * dy);
            double c = fx * fx + fy * fy - circle.Radius * circle.Radius;
            double discriminant = b * b - 4 * a * c;
            if (discriminant < -Eps)
            {
                return result;
            }
            if (discriminant < 0)
            {
                discriminant = 0;
            }
            double root = Math.Sqrt(discriminant);
            double t1 = (-b - root) / (2 * a);
            double t2 = (-b + root) / (2 * a);
            result.Add(new gPoint(line.Start.x + t1 * dx, line.Start.y + t1 * dy, line.Start.z));
            if (root > Eps)
            {
                result.Add(new gPoint(line.Start.x + t2 * dx, line.Start.y + t2 * dy, line.Start.z));
            }
            return result;
        }

        private static List<gPoint> CircleCircle(Segment a, Segment b)
        {
            List<gPoint> result = new List<gPoint>();
            double d = a.Center.Distance2D(b.Center);
            if (d < Eps || d > a.Radius + b.Radius + Eps || d < Math.Abs(a.Radius - b.Radius) - Eps)
            {
                return result;
            }
            double along = (a.Radius * a.Radius - b.Radius * b.Radius + d * d) / (2 * d);
            double h2 = a.Radius * a.Radius - along * along;
            double h = h2 > 0 ? Math.Sqrt(h2) : 0;
            double ux = (b.Center.x - a.Center.x) / d, uy = (b.Center.y - a.Center.y) / d;
            double px = a.Center.x + along * ux, py = a.Center.y + along * uy;
            result.Add(new gPoint(px - h * uy, py + h * ux, a.Center.z));
            if (h > Eps)
            {
                result.Add(new gPoint(px + h * uy, py - h * ux, a.Center.z));
            }
            return result;
        }
    }
}
