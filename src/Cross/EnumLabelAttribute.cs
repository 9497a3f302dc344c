using System;
using System.Reflection;

namespace Cross
{
	/// <summary>
	/// A text label on an enum member, read back with GetLabel.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class EnumLabelAttribute : Attribute
	{
		public EnumLabelAttribute(string label)
		{
			Label = label;
		}

		public string Label { get; private set; }

		/// <summary>
		/// The label of the member value.ToString() names. Members with equal values cannot be
		/// told apart by value; pass the member name to the other form for those.
		/// </summary>
		public static string GetLabel(Enum value)
		{
			return GetLabel(value.GetType(), value.ToString());
		}

		/// <summary>
		/// The label of the member called name of enumType; the name itself when it has none.
		/// </summary>
		public static string GetLabel(Type enumType, string name)
		{
			FieldInfo field = enumType.GetField(name, BindingFlags.Public | BindingFlags.Static);
			EnumLabelAttribute label = field == null ? null : (EnumLabelAttribute)Attribute.GetCustomAttribute(field, typeof(EnumLabelAttribute));
			return label == null ? name : label.Label;
		}
	}
}
