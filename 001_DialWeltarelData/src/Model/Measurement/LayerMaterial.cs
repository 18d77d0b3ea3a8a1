/*
 * Render material for the 3D layer of a daylight system: RGB color as fractions, transmission,
 * reflection, mirroring, refractive index and shininess. Its translatable default name is stored
 * through the language-dependent base class. Assigning MaterialType sets HasAlpha, and clearing
 * HasAlpha zeroes Transmission, so any type other than Transparent resets Transmission to 0.
 */
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Body.Shape;
using Dial.Weltarel.Data.Model.Culture;

namespace Dial.Weltarel.Data.Model.Measurement
{
    public class LayerMaterial : LanguageDependentObject, IMaterial
    {
        public virtual int DayLightSystemId { get; set; }
        public virtual Layer Layer { get; set; }
        public virtual MaterialAssignment MaterialAssignment { get; set; }

        private MaterialType _type;

        public virtual MaterialType MaterialType
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                // Only Transparent enables alpha. Any other type disables it and, through the
                // HasAlpha setter, sets Transmission to 0.
                HasAlpha = value == MaterialType.Transparent;
            }
        }

        public virtual string DefaultName
        {
            get { return GetLdi(0, TranslationType.Name, true); }
            set { SetLdi(value, 0, TranslationType.Name); }
        }

        private bool _hasAlpha;

        public virtual bool HasAlpha
        {
            get { return _hasAlpha; }
            set
            {
                // Transmission is zeroed every time alpha is set to false, so a value set before
                // this point is lost.
                if (!value)
                {
                    Transmission = 0;
                }
                _hasAlpha = value;
            }
        }

        public virtual double Transmission { get; set; }

        public virtual double ColorR { get; set; }
        public virtual double ColorG { get; set; }
        public virtual double ColorB { get; set; }

        public virtual double Reflection { get; set; }

        public virtual double Mirroring { get; set; }

        public virtual double RefractiveIndex { get; set; }

        public virtual double Shininess { get; set; }

        /// <summary>
        /// MaterialType is assigned before the other values so that its alpha and transmission side
        /// effects happen first. The name, fixed color fractions, shininess and refractive index
        /// follow, and the same instance is returned for chaining.
        /// </summary>
        public LayerMaterial WithDefaultValues(MaterialAssignment materialAssignment, MaterialType materialType)
        {
            MaterialAssignment = materialAssignment;
            MaterialType = materialType;
            SetLdi("RAL 9010", 0, TranslationType.Name);
            ColorR = 0.9686274509803922;
            ColorG = 0.9764705882352941;
            ColorB = 0.9372549019607843;
            Shininess = 1;
            RefractiveIndex = 1.5;
            return this;
        }
    }
}
