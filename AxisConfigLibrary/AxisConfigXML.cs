/*
 * Reads and writes the per-axis state of simulated controllers kept in one XML file, where each
 * Controller element is keyed by its Name attribute and holds one Axe element per axis.
 * AxisConfigXML is bound to one controller name and one path. Read turns the matching element's
 * Axe attributes into AxeConfig objects in document order. Write rebuilds that element from a list
 * and keeps the elements of other names. Doubles are written with the invariant culture and read
 * back by culture-independent XML conversion, so a saved value loads back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace AxisConfigLibrary
{
    /// <summary>
    /// The stored state of one simulated axis: its last total command pulses (1/128 pulse), pulse
    /// rates and directions.
    /// </summary>
    public class AxeConfig
    {
        /// <summary>
        /// This is the only way to set the values; the setters are private, so an instance does not
        /// change after construction.
        /// </summary>
        public AxeConfig(long lastTotaPulses, double commandPPR, double encoderPPR, int encoderDirection, int rotateMode, int axisDirection)
        {
            LastTotaPulses = lastTotaPulses;
            CommandPPR = commandPPR;
            EncoderPPR = encoderPPR;
            EncoderDirection = encoderDirection;
            RotateMode = rotateMode;
            AxisDirection = axisDirection;
        }

        public long LastTotaPulses { get; private set; }
        public double CommandPPR { get; private set; }
        public double EncoderPPR { get; private set; }
        public int EncoderDirection { get; private set; }
        public int RotateMode { get; private set; }
        public int AxisDirection { get; private set; }
    }

    /// <summary>
    /// The axes of each simulated controller type in one XML file:
    /// &lt;Controllers&gt;&lt;Controller Name=".."&gt;&lt;Axe LastTotaPulses=".." .../&gt;...
    /// </summary>
    public class AxisConfigXML
    {
        private readonly string typeName;
        private readonly string file;

        public AxisConfigXML(string typeName, string file)
        {
            this.typeName = typeName;
            this.file = file;
        }

        /// <summary>
        /// False when the file or the controller's entry is missing or unreadable.
        /// </summary>
        public bool Read(out List<AxeConfig> axes)
        {
            axes = null;
            try
            {
                if (!File.Exists(file))
                    return false;
                // Only the first Controller with a matching Name is read; a later duplicate is
                // ignored.
                XElement ctrl = XDocument.Load(file).Root.Elements("Controller").FirstOrDefault(e => (string)e.Attribute("Name") == typeName);
                if (ctrl == null)
                    return false;
                // An Axe that lacks any of the six attributes, or holds text that does not
                // convert, throws here, and the catch below turns that into false with axes left
                // null. A Controller with no Axe elements gives true and an empty list.
                axes = ctrl.Elements("Axe").Select(e => new AxeConfig(
                    (long)e.Attribute("LastTotaPulses"), (double)e.Attribute("CommandPPR"), (double)e.Attribute("EncoderPPR"),
                    (int)e.Attribute("EncoderDirection"), (int)e.Attribute("RotateMode"), (int)e.Attribute("AxisDirection"))).ToList();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the controller's entry; the other controllers' entries stay.
        /// </summary>
        public void Write(ref List<AxeConfig> axes)
        {
            XDocument doc = File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("Controllers"));
            // Removes every element with this name, so duplicates collapse into the single element
            // appended at the end of the root below.
            doc.Root.Elements("Controller").Where(e => (string)e.Attribute("Name") == typeName).Remove();
            doc.Root.Add(new XElement("Controller", new XAttribute("Name", typeName),
                axes.Select(a => new XElement("Axe",
                    new XAttribute("LastTotaPulses", a.LastTotaPulses),
                    new XAttribute("CommandPPR", a.CommandPPR.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("EncoderPPR", a.EncoderPPR.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("EncoderDirection", a.EncoderDirection),
                    new XAttribute("RotateMode", a.RotateMode),
                    new XAttribute("AxisDirection", a.AxisDirection)))));
            doc.Save(file);
        }
    }
}
