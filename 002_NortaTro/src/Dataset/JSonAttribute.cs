/*
 * Turns object graphs into JSON text by reflection. SimpleJSON.ToJson walks strings, enumerables
 * and JsonArray or JsonObj subclasses, and for each public field it takes the first JSonAttribute
 * found on that field to format the field's value. The attribute classes are the formatters: each
 * override takes the boxed value and returns finished JSON text, with decimals at a fixed digit
 * count, DateTime as seconds since 1970, and packed uint and ulong values as quoted address
 * strings. One StringBuilder is passed down the recursion, and only the outermost call, made with
 * a null builder, returns the finished text. Nested calls append to the builder and return empty
 * strings, except scalars, which come back as text for the caller to append.
 */
namespace Dataset
{
	using Dataset;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Reflection;
	using System.Text;
	using System.Text.RegularExpressions;

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public class JSonAttribute : Attribute
	{
		/// <summary>
		/// Returns empty text, so a string or scalar field marked with the base attribute writes
		/// nothing, and inside a JsonObj its key is removed as well.
		/// </summary>
		public virtual string ToJsonString(object obj)
		{
			return "";
		}
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public class JSonDecimal6 : JSonAttribute
	{
		/// <summary>
		/// Each subclass declares its own static field, so there is one provider per attribute
		/// class.
		/// </summary>
		private static NumberFormatInfo provider;

		static JSonDecimal6()
		{
		}

		/// <summary>
		/// Formats with the "F" pattern and six decimals, e.g. 55.7512345m gives "55.751235", with no
		/// group separator.
		/// </summary>
		public override string ToJsonString(object obj)
		{
			// The provider is built lazily on first use and then shared by every instance of this
			// attribute; it is published only once it is complete.
			if (provider == null)
			{
				NumberFormatInfo format = new NumberFormatInfo();
				format.NumberDecimalSeparator = ".";
				format.NumberDecimalDigits = 6;
				provider = format;
			}
			// This is an unboxing cast, so obj must be a boxed decimal; a boxed double or int
			// throws InvalidCastException.
			return ((decimal)obj).ToString("F", provider);
		}
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public class JSonDecimal3 : JSonAttribute
	{
		private static NumberFormatInfo provider;

		static JSonDecimal3()
		{
		}

		/// <summary>
		/// Same scheme with three decimals: 1234.5m gives "1234.500", with no group separator
		/// because "F" never adds one.
		/// </summary>
		public override string ToJsonString(object obj)
		{
			if (provider == null)
			{
				NumberFormatInfo format = new NumberFormatInfo();
				format.NumberDecimalSeparator = ".";
				format.NumberDecimalDigits = 3;
				provider = format;
			}
			// Plain "F" carries no digit count, so the count comes from the provider's
			// NumberDecimalDigits; that digit count is the only difference between these classes.
			return ((decimal)obj).ToString("F", provider);
		}
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public class JSonDecimal1 : JSonAttribute
	{
		private static NumberFormatInfo provider;

		static JSonDecimal1()
		{
		}

		/// <summary>
		/// One decimal: 7.26m gives "7.3".
		/// </summary>
		public override string ToJsonString(object obj)
		{
			if (provider == null)
			{
				NumberFormatInfo format = new NumberFormatInfo();
				format.NumberDecimalSeparator = ".";
				format.NumberDecimalDigits = 1;
				provider = format;
			}
			return ((decimal)obj).ToString("F", provider);
		}
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public class JSonDecimal0 : JSonAttribute
	{
		private static NumberFormatInfo provider;

		static JSonDecimal0()
		{
		}

		/// <summary>
		/// No decimals: 41.6m gives "42", and no decimal separator is written.
		/// </summary>
		public override string ToJsonString(object obj)
		{
			if (provider == null)
			{
				NumberFormatInfo format = new NumberFormatInfo();
				format.NumberDecimalSeparator = ".";
				format.NumberDecimalDigits = 0;
				provider = format;
			}
			return ((decimal)obj).ToString("F", provider);
		}
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public class JSonPosix : JSonAttribute
	{
		/// <summary>
		/// Counts whole seconds from the start of 1970 to the value as it stands, with no time-zone
		/// conversion: one day and 30 seconds after that start gives 86430, and earlier values come
		/// out negative.
		/// </summary>
		public override string ToJsonString(object obj)
		{
			DateTime date = (DateTime)obj;
			DateTime t = new DateTime(1970, 1, 1);
			// The int cast drops the fraction toward zero, so 1.9 seconds gives 1.
			int value = (int)(date - t).TotalSeconds;
			// Written unquoted, as a JSON number.
			return value.ToString("D");
		}
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public class JSonIp : JSonAttribute
	{
		public override string ToJsonString(object obj)
		{
			uint num = (uint)obj;
			return "\"" + (num & 255u) + "." + (num >> 8 & 255u) + "." + (num >> 16 & 255u) + "." + (num >> 24) + "\"";
		}
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public class JSonMac : JSonAttribute
	{
		public override string ToJsonString(object obj)
		{
			string text = "";
			// Only the six low bytes are used, lowest first, as upper-case hex: 0x665544332211
			// gives "11:22:33:44:55:66".
			ulong num = (ulong)obj;
			for (int i = 0; i < 6; i++)
			{
				text += ":" + (num & 255u).ToString("X2");
				num >>= 8;
			}
			// Every byte was prefixed with a colon, so the first character is dropped.
			return "\"" + text.Substring(1) + "\"";
		}
	}

	/// <summary>
	/// Marker base: ToJson writes the public fields of a subclass as a JSON object keyed by field
	/// name.
	/// </summary>
	public class JsonObj
	{
	}

	/// <summary>
	/// Marker base: ToJson writes the public fields of a subclass as a JSON array of values,
	/// without names.
	/// </summary>
	public class JsonArray
	{
	}

	public class SimpleJSON
	{
		/// <summary>
		/// jsa is the formatter from the enclosing field, or null; for an enumerable it is applied
		/// to every element.
		/// </summary>
		public static string ToJson(object obj, StringBuilder sb, JSonAttribute jsa)
		{
			// flag marks the outermost call, which is the only one that returns the built text.
			bool flag = sb == null;
			if (flag)
			{
				sb = new StringBuilder();
			}
			// Null always writes null, whatever the attribute.
			if (obj == null)
			{
				sb.Append("null");
				if (!flag)
				{
					return "";
				}
				return sb.ToString();
			}
			else
			{
				// An attribute's output replaces the usual quoting and escaping of strings.
				if (obj is string && jsa != null)
				{
					sb.Append(jsa.ToJsonString(obj));
					if (!flag)
					{
						return "";
					}
					return sb.ToString();
				}
				// Strings are IEnumerable of char, so they are kept out of the enumerable branch
				// and written at the end.
				if (!(obj is string))
				{
					// This test comes before JsonArray and JsonObj, so a subclass that is also
					// enumerable is written as a list of its items.
					if (obj is IEnumerable)
					{
						sb.Append("[");
						// The position after "[" shows whether any element was written, so the
						// trailing comma is removed only when one exists; an empty list gives
						// "[]".
						int length = sb.Length;
						foreach (object current in (obj as IEnumerable))
						{
							// Scalars come back as text and are appended here, while strings,
							// lists and objects have already been appended and return empty text.
							sb.Append(SimpleJSON.ToJson(current, sb, jsa));
							sb.Append(",");
						}
						if (length < sb.Length)
						{
							sb.Length--;
						}
						sb.Append("]");
						if (!flag)
						{
							return "";
						}
						return sb.ToString();
					}
					else
					{
						if (obj is JsonArray)
						{
							sb.Append("[");
							// GetFields() returns public fields only, in the order reflection
							// gives them.
							FieldInfo[] fields = obj.GetType().GetFields();
							FieldInfo[] array = fields;
							for (int i = 0; i < array.Length; i++)
							{
								FieldInfo fieldInfo = array[i];
								// Attributes inherited through the field are included; the first
								// JSonAttribute returned is used and any later ones are ignored.
								object[] customAttributes = fieldInfo.GetCustomAttributes(true);
								JSonAttribute jsonAttribute = null;
								object[] array2 = customAttributes;
								for (int j = 0; j < array2.Length; j++)
								{
									object obj2 = array2[j];
									if (obj2 is JSonAttribute)
									{
										jsonAttribute = (JSonAttribute)obj2;
										break;
									}
								}
								sb.Append(SimpleJSON.ToJson(fieldInfo.GetValue(obj), sb, jsonAttribute));
								sb.Append(",");
							}
							// A type with no public fields gives "[]"; otherwise the last comma is
							// removed.
							if (Enumerable.Count<FieldInfo>(fields) > 0)
							{
								sb.Length--;
							}
							sb.Append("]");
							if (!flag)
							{
								return "";
							}
							return sb.ToString();
						}
						else
						{
							if (obj is JsonObj)
							{
								sb.Append("{");
								FieldInfo[] fields2 = obj.GetType().GetFields();
								FieldInfo[] array3 = fields2;
								for (int k = 0; k < array3.Length; k++)
								{
									FieldInfo fieldInfo2 = array3[k];
									object[] customAttributes2 = fieldInfo2.GetCustomAttributes(true);
									JSonAttribute jsonAttribute2 = null;
									object[] array4 = customAttributes2;
									for (int l = 0; l < array4.Length; l++)
									{
										object obj3 = array4[l];
										if (obj3 is JSonAttribute)
										{
											jsonAttribute2 = (JSonAttribute)obj3;
											break;
										}
									}
									// Marks the start of the key, so the whole "name": pair can be
									// cut away.
									int length2 = sb.Length;
									sb.Append("\"");
									sb.Append(fieldInfo2.Name);
									sb.Append("\":");
									// Marks the end of the key, compared after the value to see
									// whether anything was written.
									int length3 = sb.Length;
									sb.Append(SimpleJSON.ToJson(fieldInfo2.GetValue(obj), sb, jsonAttribute2));
									// No text was appended, as for an attribute that writes
									// nothing; the key is dropped.
									if (length3 == sb.Length)
									{
										sb.Length = length2;
									}
									else
									{
										sb.Append(",");
									}
								}
								// Removes the trailing comma; with every field rolled back there
								// is none, and the "{" stays.
								if (sb[sb.Length - 1] == ',')
								{
									sb.Length--;
								}
								sb.Append("}");
								if (!flag)
								{
									return "";
								}
								return sb.ToString();
							}
							else
							{
								// A formatter on a non-string scalar, such as a decimal, DateTime,
								// uint or ulong, decides the whole output.
								if (jsa != null)
								{
									sb.Append(jsa.ToJsonString(obj));
									if (!flag)
									{
										return "";
									}
									return sb.ToString();
								}
								else
								{
									// These branches return the text without appending it to sb;
									// inside an array or object the caller appends it.
									if (obj is int)
									{
										return ((int)obj).ToString();
									}
									if (obj is bool)
									{
										// Booleans are written as 1 and 0, not as true and false.
										if (!(bool)obj)
										{
											return "0";
										}
										return "1";
									}
									else
									{
										if (obj is DateTime)
										{
											// "u" gives "yyyy-MM-dd HH:mm:ssZ"; keeping the first
											// 19 characters drops the Z, and the result is quoted.
											return "\"" + ((DateTime)obj).ToString("u").Substring(0, 19) + "\"";
										}
										// Other values use the invariant culture, so decimals and
										// doubles always use a dot; the text is not quoted.
										return Convert.ToString(obj, CultureInfo.InvariantCulture);
									}
								}
							}
						}
					}
				}
				// Reached only for strings without a formatter.
				sb.Append("\"");
				// Backslash is escaped first so that the backslashes added by the later
				// replacements are not doubled; other control characters become \u escapes.
				sb.Append(Regex.Replace(((string)obj).Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("\"", "\\\""), @"[\x00-\x1f]", m => "\\u" + ((int)m.Value[0]).ToString("x4")));
				sb.Append("\"");
				if (!flag)
				{
					return "";
				}
				return sb.ToString();
			}
		}
	}
}
