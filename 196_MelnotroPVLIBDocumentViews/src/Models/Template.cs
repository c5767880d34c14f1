/*
 * Holds the bindable copy of one native pad or via template: its name, description, object type
 * and native object address, each raising change notification when set. The address ties the
 * object to its native template. Equality compares type and address, never name or description.
 * The hash uses the type alone, which stays consistent because equal templates share a type.
 * NameOrder and DescriptionOrder supply sort keys derived from the two text properties.
 */
using System;
using Melnotro.Controls.Wpf.Helpers;
using Melnotro.Dxp.Classes.Wpf;
using RT_PCB;

namespace Melnotro.PVLIB.DocumentViews.Models
{
    public class Template : NotifyPropertyChangedBase, IEquatable<Template>
    {
        private string name;
        private string description;
        private TObjectId templateType;

        private IntPtr nativeObjectAddress;

        public string Name
        {
            get => name;
            set => Set(ref name, value);
        }

        public string Description
        {
            get => description;
            set => Set(ref description, value);
        }

        public TObjectId TemplateType
        {
            get => templateType;
            set => Set(ref templateType, value);
        }

        public IntPtr NativeObjectAddress
        {
            get => nativeObjectAddress;
            set => Set(ref nativeObjectAddress, value);
        }

        public string NameOrder => OrderPropertyHelper.GetOrderValue(Name);
        public string DescriptionOrder => OrderPropertyHelper.GetOrderValue(Description);

        public Template()
        {
        }

        public Template(TObjectId templateType)
        {
            TemplateType = templateType;
        }

        public override int GetHashCode()
        {
            return TemplateType.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Template);
        }

        public bool Equals(Template other)
        {
            return other != null && other.TemplateType == TemplateType && other.NativeObjectAddress == NativeObjectAddress;
        }
    }
}
