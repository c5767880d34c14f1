/*
 * Wraps one IMBA_Mate as a data object whose properties read and write the mate's fields. Each
 * getter returns the mate's current value directly, with no local copy. Each setter hands the new
 * value to CallDomainSetter along with a lambda that calls the matching mate setter, then raises
 * OnPropertyChanged with the property's name. Listeners that re-read the property after that event
 * reach the mate again. The mate itself comes from the constructor and is reached through a
 * re-typed ParentObject.
 */
using RT_MBA.Types;
using RT_MBA.DataModel;
using Melnotro.Designer.InteractiveProperties.Contracts;

namespace Melnotro.Designer.InteractiveProperties.Providers.MBA.DataModel
{
    public class MbaMateDataObject : MbaBaseDataObject
    {
        /// <summary>
        /// Gives no mate; the factory only reads ObjectId, the domain, the external type and the
        /// runtime type from instances that the container builds.
        /// </summary>
        public MbaMateDataObject()
        {
        }

        /// <summary>
        /// The factory calls this constructor by reflection with the arguments (mate, helper), so a
        /// change to the parameter list is not caught at compile time and fails only when the
        /// object is created.
        /// </summary>
        public MbaMateDataObject(IMBA_Mate parentObject, IDataObjectHelper DataObjectHelper) :
            base(parentObject, DataObjectHelper)
        {
        }

        /// <summary>
        /// Hides the base property and narrows it with "as", so a parent that is not an IMBA_Mate
        /// comes back as null here.
        /// </summary>
        protected IMBA_Mate ParentObject => (base.ParentObject as IMBA_Mate);

        /// <summary>
        /// The factory stores this type under this number and matches it against
        /// (int)GetObjectKind() of incoming core objects, so it must be unique among registered MBA
        /// model types.
        /// </summary>
        public override int ObjectId => 17;

        public int MateID { get => GetMateID(); set => SetMateID(value); }

        public string Object1Name { get => GetObject1Name(); set => SetObject1Name(value); }

        public string Object2Name { get => GetObject2Name(); set => SetObject2Name(value); }

        public TMBAMateType MateType { get => GetMateType(); set => SetMateType(value); }

        public int XOffset { get => GetXOffset(); set => SetXOffset(value); }

        public int YOffset { get => GetYOffset(); set => SetYOffset(value); }

        public int ZOffset { get => GetZOffset(); set => SetZOffset(value); }

        public TMBAMateOrientation MateOrientation { get => GetMateOrientation(); set => SetMateOrientation(value); }

        public double Rotation { get => GetRotation(); set => SetRotation(value); }

        private int GetMateID()
        {
            return ParentObject.GetMateID();
        }

        /// <summary>
        /// The change event is raised after the domain setter has run and whether or not the value
        /// differed, and its name string must match the property name exactly for bindings to
        /// refresh.
        /// </summary>
        private void SetMateID(int newValue)
        {
            CallDomainSetter(
                i => ParentObject.SetMateID(i),
                newValue);

            OnPropertyChanged("MateID");
        }

        private string GetObject1Name()
        {
            return ParentObject.GetObject1Name();
        }

        private void SetObject1Name(string newValue)
        {
            CallDomainSetter(
                i => ParentObject.SetObject1Name(i),
                newValue);

            OnPropertyChanged("Object1Name");
        }

        private string GetObject2Name()
        {
            return ParentObject.GetObject2Name();
        }

        private void SetObject2Name(string newValue)
        {
            CallDomainSetter(
                i => ParentObject.SetObject2Name(i),
                newValue);

            OnPropertyChanged("Object2Name");
        }

        private TMBAMateType GetMateType()
        {
            return ParentObject.GetMateType();
        }

        private void SetMateType(TMBAMateType newValue)
        {
            CallDomainSetter(
                i => ParentObject.SetMateType(i),
                newValue);

            OnPropertyChanged("MateType");
        }

        private int GetXOffset()
        {
            return ParentObject.GetXOffset();
        }

        private void SetXOffset(int newValue)
        {
            CallDomainSetter(
                i => ParentObject.SetXOffset(i),
                newValue);

            OnPropertyChanged("XOffset");
        }

        private int GetYOffset()
        {
            return ParentObject.GetYOffset();
        }

        private void SetYOffset(int newValue)
        {
            CallDomainSetter(
                i => ParentObject.SetYOffset(i),
                newValue);

            OnPropertyChanged("YOffset");
        }

        private int GetZOffset()
        {
            return ParentObject.GetZOffset();
        }

        private void SetZOffset(int newValue)
        {
            CallDomainSetter(
                i => ParentObject.SetZOffset(i),
                newValue);

            OnPropertyChanged("ZOffset");
        }

        private TMBAMateOrientation GetMateOrientation()
        {
            return ParentObject.GetMateOrientation();
        }

        private void SetMateOrientation(TMBAMateOrientation newValue)
        {
            CallDomainSetter(
                i => ParentObject.SetMateOrientation(i),
                newValue);

            OnPropertyChanged("MateOrientation");
        }

        private double GetRotation()
        {
            return ParentObject.GetRotation();
        }

        /// <summary>
        /// Same pattern as the other setters; the double is passed to the mate unchanged, with no
        /// rounding or range check here.
        /// </summary>
        private void SetRotation(double newValue)
        {
            CallDomainSetter(
                i => ParentObject.SetRotation(i),
                newValue);

            OnPropertyChanged("Rotation");
        }
	}
}
