/*
 * Holds one meter reading: its duration and, as IsInVolume selects, either a pulse count or a
 * volume in the given units. The calculator reads only the selected quantity, while ToString
 * prints every field. GetIsEmpty reports a reading whose selected quantity is exactly zero, and
 * any such reading stops Calculate from fitting.
 */
using Dorvimex.FlowMeter.Business.Controller;

namespace Entities
{
    public class MeasuredValue
    {
        private double time;

        public double Time
        {
            get { return time; }
            set { time = value; }
        }

        private double pulses;

        public double Pulses
        {
            get { return pulses; }
            set { pulses = value; }
        }

        private bool isInVolume;

        public bool IsInVolume
        {
            get { return isInVolume; }
            set { isInVolume = value; }
        }

        private VolumeUnits volumeUnits;

        public VolumeUnits VolumeUnits
        {
            get { return volumeUnits; }
            set { volumeUnits = value; }
        }

        private double volume;

        public double Volume
        {
            get { return volume; }
            set { volume = value; }
        }

        public MeasuredValue(double time, double pulses, bool isInVolume, double volume, VolumeUnits volumeUnits)
        {
            this.time = time;
            this.pulses = pulses;
            this.isInVolume = isInVolume;
            this.volumeUnits = volumeUnits;
            this.volume = volume;
        }

        public override string ToString()
        {
            return string.Format("Time={0}; Pulses={1}; IsInVolume={2}; VolumeUnits={3}; Volume={4}", time, pulses, isInVolume, volumeUnits, volume);
        }

        public bool GetIsEmpty()
        {
            // Time is not checked, so a zero duration still counts as filled.
            return isInVolume ? volume == 0 : pulses == 0;
        }
    }
}
