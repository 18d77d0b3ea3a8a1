/*
 * Render material for a geometry: RGB color as fractions, transmission, reflection, mirroring,
 * refractive index and shininess. Its translatable default name is stored through the
 * language-dependent base class. Setting MaterialType also sets HasAlpha, and clearing HasAlpha
 * zeroes Transmission, so assigning any non-transparent type resets Transmission to 0.
 */
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Culture;

namespace Dial.Weltarel.Data.Model.Body.Shape
{
    public class GeometryMaterial : LanguageDependentObject, IMaterial
    {
        public virtual int GeometryId { get; set; }
        public virtual Geometry Geometry { get; set; }
        public virtual MaterialAssignment MaterialAssignment { get; set; }

        private MaterialType _materialType;

        public virtual MaterialType MaterialType
        {
            get
            {
                return _materialType;
            }
            set
            {
                _materialType = value;
                // Only Transparent turns alpha on. Any other type turns it off, and through the
                // HasAlpha setter this also sets Transmission to 0.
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
                // Transmission is zeroed whenever alpha is off, even if it was already off, so a
                // value set earlier is lost.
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
        /// The type is assigned before the optical values, so its HasAlpha and Transmission side
        /// effects run first. The name, fixed color fractions, shininess and refractive index are
        /// then filled in, and the instance is returned for chaining.
        /// </summary>
        public GeometryMaterial WithDefaultValues(MaterialAssignment materialAssignment, MaterialType materialType)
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
