/*
 * Holds one reference reading: its duration and, as IsInVolume selects, either a weight or a
 * volume in the given units. The calculator converts weights through temperature and density and
 * volumes through the unit conversion. GetIsEmpty is true when the selected quantity is exactly
 * zero, and such a reading makes Calculate set the new factor and zero to 0.
 */
using Dorvimex.FlowMeter.Business.Controller;

namespace Entities
{
    public class RealValue
    {
        private double time;

        public double Time
        {
            get { return time; }
            set { time = value; }
        }

        private double weight;

        public double Weight
        {
            get { return weight; }
            set { weight = value; }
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
        
        public RealValue(double time, double weight, bool isInVolume, double volume, VolumeUnits volumeUnits)
        {
            this.time = time;
            this.weight = weight;
            this.isInVolume = isInVolume;
            this.volumeUnits = volumeUnits;
            this.volume = volume;
        }

        public override string ToString()
        {
            return string.Format("Time={0}; Weight={1}; IsInVolume={2}; VolumeUnits={3}; Volume={4}", time, weight, isInVolume, volumeUnits, volume);
        }

        public bool GetIsEmpty()
        {
            // Only the selected field counts, so a volume reading at volume 0 is empty whatever
            // its weight.
            return isInVolume ? volume == 0 : weight == 0;
        }
    }
}
