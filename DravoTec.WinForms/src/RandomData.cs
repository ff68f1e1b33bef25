/*
 * Exposes the random-data settings of a DataValues block as browsable properties. Series and
 * Points read from the attached DataValues and send writes through DoRemake, which asks DataValues
 * to resize and re-randomize unless the Disabled style bit is set. The DataValues comes from the
 * internal constructor or Attach, and every data property reads or writes through it. Only the
 * style bits are persisted.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
    [DisplayName("Data"), TypeConverter(typeof(ExpandableObjectConverter))]
    public class RandomData : IPersistable
    {
        #region Members

        /// <summary>
        /// Block whose file, counts and compaction the properties forward to; set by the internal
        /// constructor or by Attach.
        /// </summary>
        DataValues dataValues;	
        RandomDataStyles randomDataStyles;
        #endregion


        /// <summary>
        /// Normal constructor
        /// </summary>
        public RandomData()
        {

        }

        internal RandomData(DataValues dataValues)
        {
            this.dataValues = dataValues;
        }

        bool DesignMode
        {
            get
            {
                return dataValues.Ambient.DesignMode;
            }
        }
        /// <summary>
        /// Updates data.
        /// </summary>
        public void Update()
        {
            DoRemake (0,0,RandomFlags.Invalidate);
        }

        /// <summary>
        /// Single regeneration path: the counts and flags go straight to SetSizeAndRandomize, so
        /// Update and Style pass zeros while Series and Points pass one new count with zero for the
        /// other.
        /// </summary>
        void DoRemake (int series, int points, RandomFlags flags)
        {
            if ((randomDataStyles & RandomDataStyles.Disabled) != 0)
            {
                return;
            }
            dataValues.SetSizeAndRandomize (series, points, flags);
        }

        internal void Attach(DataValues dataValues)
        {
            this.dataValues = dataValues;
        }
        
        public override string ToString()
		{
			return "Data Settings";
		}

        [DefaultValue (null), Browsable (false), NotifyParentProperty (true)]
        public string File
        {
            get {return dataValues.RandomDataFile;}
            set {dataValues.RandomDataFile = value;}
        }

        [DefaultValue (3), NotifyParentProperty (true)]
        [EldevexDescription("Data.Series")]
        public int Series
        {
            get {return dataValues.Series;}
            set {DoRemake (value, 0, RandomFlags.Invalidate);}
        }

        [DefaultValue (10), NotifyParentProperty (true)]
        [EldevexDescription("Data.Points")]
        public int Points
        {
            get {return dataValues.Points;}
            set {DoRemake (0, value, RandomFlags.Invalidate);}
        }

        [DefaultValue (RandomDataStyles.None), Browsable (false), NotifyParentProperty (true)]
        public RandomDataStyles Style
        {
            get {return randomDataStyles;}
            set
            {
                RandomDataStyles oldStyles = randomDataStyles;
                randomDataStyles = value;
                // The XOR keeps only the bits that changed, so a change of the Disabled bit alone
                // (None to Disabled or back) skips the remake, while any other change regenerates.
                if ((randomDataStyles ^ oldStyles) != RandomDataStyles.Disabled)
                    DoRemake (0,0,RandomFlags.Invalidate);
            }
        }

        [DefaultValue (0.0), NotifyParentProperty (true)]
        [EldevexDescription("Data.CompactedBy")]
        public double CompactedBy
        {
            get {return dataValues.CompactedBy;}
            set {dataValues.CompactedBy = value;}
        }

        /// <summary>
        /// Resets data.
        /// </summary>
        public void Reset()
        {
            randomDataStyles = RandomDataStyles.None;
            // Styles are cleared first so Disabled cannot block the remake; 3 and 10 match the
            // DefaultValue attributes on Series and Points.
            DoRemake (3,10,RandomFlags.Invalidate);
        }
    
        #region IPersistable Members

        void IPersistable.Serialize(bool write, IPersistBase persist)
        {
            
            // The write flag is not consulted; the persister's returned value is always stored
            // back.
            randomDataStyles = (RandomDataStyles)persist.Serialize("RandomDataStyles", (Enum)this.randomDataStyles, RandomDataStyles.None);
        }

        #endregion
    }
}
