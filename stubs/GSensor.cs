// Stand-in for the phone's G-sensor (namespace Sensors). It plays back the readings file named
// by the environment variable STANDIN_GSENSOR: one reading a line, "X Y Z". After the last line
// it keeps returning the last reading, as a phone lying still does. With no file there is no
// sensor, as on a phone without one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Sensors
{
    public class GVector
    {
        public double X;
        public double Y;
        public double Z;

        public GVector() { }

        public GVector(double x, double y, double z)
        {
            X = x; Y = y; Z = z;
        }

        public double Length
        {
            get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
        }
    }

    public interface IGSensor
    {
        GVector GetGVector();
    }

    public static class GSensorFactory
    {
        public static IGSensor CreateGSensor()
        {
            string file = Environment.GetEnvironmentVariable("STANDIN_GSENSOR");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return null;
            return new PlaybackGSensor(file);
        }
    }

    class PlaybackGSensor : IGSensor
    {
        readonly List<GVector> readings = new List<GVector>();
        int next;

        public PlaybackGSensor(string file)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length != 3)
                    continue;
                readings.Add(new GVector(double.Parse(parts[0], CultureInfo.InvariantCulture),
                    double.Parse(parts[1], CultureInfo.InvariantCulture),
                    double.Parse(parts[2], CultureInfo.InvariantCulture)));
            }
            Console.Error.WriteLine("[phone] G-sensor: " + readings.Count + " readings from " + file);
        }

        public GVector GetGVector()
        {
            if (readings.Count == 0)
                return new GVector();
            GVector reading = readings[Math.Min(next, readings.Count - 1)];
            if (next < readings.Count)
                next++;
            return new GVector(reading.X, reading.Y, reading.Z);
        }
    }
}
