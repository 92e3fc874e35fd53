/*
 * Mutable description of one connector to create on a diagram shape: its name, relative offset on
 * the shape, canvas left and top position and starting visibility, copied onto each new connector.
 */
using System.Windows;

namespace WpfApplication1
{
    public class ConnectorDescription
    {
        public ConnectorDescription(string name, Point offset, double canvasLeft, double canvasTop, Visibility visibility)
        {
            Name = name;
            Offset = offset;
            CanvasLeft = canvasLeft;
            CanvasTop = canvasTop;
            Visibility = visibility;
        }

        public string Name { get; set; }
        public Point Offset { get; set; }


        public double CanvasLeft { get; set; }
        public double CanvasTop { get; set; }
        public Visibility Visibility { get; set; }
    }
}
