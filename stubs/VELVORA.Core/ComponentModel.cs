// Stand-in for the maker's framework VELVORA.Core: attribute rewriting and type converters for property grids.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace VELVORA.Core.Reflection
{
    public class AttributeRewriter
    {
        private readonly HashSet<Type> rewrittenTypes = new HashSet<Type>();

        public event Func<Type, Attribute[]> RewriteTypeAttributes;
        public event Func<Type, PropertyDescriptor, Attribute[]> RewritePropertyAttributes;

        public void RewriteAttributesFor(Type type)
        {
            if (type == typeof(object) || !rewrittenTypes.Add(type))
                return;
            var parent = TypeDescriptor.GetProvider(type);
            var properties = parent.GetTypeDescriptor(type).GetProperties();
            TypeDescriptor.AddProvider(new RewritingProvider(parent, this), type);
            if (type.IsArray)
                return;
            foreach (PropertyDescriptor property in properties)
            {
                if (IsGenericCollection(property.PropertyType))
                    RewriteAttributesFor(property.PropertyType.GetGenericArguments()[0]);
                else if (!IsSimpleType(property.PropertyType))
                    RewriteAttributesFor(property.PropertyType);
            }
        }

        public static bool IsGenericCollection(Type type) =>
            type.IsGenericType && type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type);

        public static bool IsSimpleType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                   || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid);
        }

        private static Attribute[] Merge(IEnumerable<Attribute> attributes, Attribute[] added) =>
            added == null ? attributes.ToArray() : attributes.Concat(added).GroupBy(a => a.TypeId).Select(g => g.Last()).ToArray();

        private class RewritingProvider : TypeDescriptionProvider
        {
            private readonly AttributeRewriter rewriter;

            public RewritingProvider(TypeDescriptionProvider parent, AttributeRewriter rewriter) : base(parent)
            {
                this.rewriter = rewriter;
            }

            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance) =>
                new RewritingDescriptor(base.GetTypeDescriptor(objectType, instance), objectType, rewriter);
        }

        private class RewritingDescriptor : CustomTypeDescriptor
        {
            private readonly Type type;
            private readonly AttributeRewriter rewriter;

            public RewritingDescriptor(ICustomTypeDescriptor parent, Type type, AttributeRewriter rewriter) : base(parent)
            {
                this.type = type;
                this.rewriter = rewriter;
            }

            public override AttributeCollection GetAttributes() =>
                new AttributeCollection(Merge(base.GetAttributes().Cast<Attribute>(), rewriter.RewriteTypeAttributes?.Invoke(type)));

            public override TypeConverter GetConverter() =>
                GetAttributes()[typeof(TypeConverterAttribute)] is TypeConverterAttribute { ConverterTypeName: { Length: > 0 } name }
                    ? (TypeConverter)Activator.CreateInstance(Type.GetType(name, true))
                    : base.GetConverter();

            public override PropertyDescriptorCollection GetProperties() => GetProperties(null);

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) =>
                new PropertyDescriptorCollection(base.GetProperties(attributes).Cast<PropertyDescriptor>()
                    .Select(p => (PropertyDescriptor)new RewrittenProperty(p, Merge(p.Attributes.Cast<Attribute>(), rewriter.RewritePropertyAttributes?.Invoke(type, p))))
                    .ToArray());
        }

        private class RewrittenProperty : PropertyDescriptor
        {
            private readonly PropertyDescriptor inner;

            public RewrittenProperty(PropertyDescriptor inner, Attribute[] attributes) : base(inner.Name, attributes)
            {
                this.inner = inner;
            }

            public override Type ComponentType => inner.ComponentType;
            public override bool IsReadOnly => inner.IsReadOnly || ((ReadOnlyAttribute)Attributes[typeof(ReadOnlyAttribute)]).IsReadOnly;
            public override Type PropertyType => inner.PropertyType;
            public override bool CanResetValue(object component) => false;
            public override object GetValue(object component) => inner.GetValue(component);
            public override void ResetValue(object component) => inner.ResetValue(component);
            public override void SetValue(object component, object value) => inner.SetValue(component, value);
            public override bool ShouldSerializeValue(object component) => inner.ShouldSerializeValue(component);
        }
    }
}

namespace VELVORA.Core.ComponentModel
{
    public class JaNeinConverter : BooleanConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) =>
            destinationType == typeof(string) && value is bool b ? (b ? "Ja" : "Nein") : base.ConvertTo(context, culture, value, destinationType);
    }

    public class ExpandableObjectEmptyValueConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) =>
            destinationType == typeof(string) ? string.Empty : base.ConvertTo(context, culture, value, destinationType);
    }

    public class ExpandableCollectionConverter : TypeConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context) => true;

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) =>
            new PropertyDescriptorCollection(((IList)value).Cast<object>()
                .Select((item, index) => (PropertyDescriptor)new ItemPropertyDescriptor((IList)value, index, item?.GetType() ?? typeof(object)))
                .ToArray());

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) =>
            destinationType == typeof(string) ? $"({(value as ICollection)?.Count ?? 0})" : base.ConvertTo(context, culture, value, destinationType);

        private class ItemPropertyDescriptor : PropertyDescriptor
        {
            private readonly IList list;
            private readonly int index;
            private readonly Type itemType;

            public ItemPropertyDescriptor(IList list, int index, Type itemType) : base($"[{index}]", new Attribute[] { new ReadOnlyAttribute(true) })
            {
                this.list = list;
                this.index = index;
                this.itemType = itemType;
            }

            public override Type ComponentType => list.GetType();
            public override bool IsReadOnly => true;
            public override Type PropertyType => itemType;
            public override TypeConverter Converter => TypeDescriptor.GetConverter(itemType);
            public override bool CanResetValue(object component) => false;
            public override object GetValue(object component) => list[index];
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
