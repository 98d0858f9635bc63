/*
 * Builds a PDF form field of this program's own type from a library form field by matching the
 * input's exact runtime type. A lookup table is built once, on first use, by scanning this
 * assembly for types that carry TargetTypeAttribute. ConvertField then calls the matched type's
 * one-string constructor with the field's full name.
 */
using System;
using System.Collections;
using System.Reflection;

namespace App.TextFitting
{
	sealed class FieldConverter
	{
		public FieldConverter()
		{
		}

		/// <summary>
		/// Maps each attributed target type to the type that converts it. Hashtable.Add throws on a
		/// repeated key, so two types naming the same target make class initialization fail.
		/// </summary>
		static readonly Hashtable fieldTable = CreateFieldTable();
		static readonly Type[] parameters = new Type[] {typeof(String)};

		internal static GarbeNo.PDFMergician.Core.Field ConvertField(TallComponents.PDF.Forms.Fields.Field inputField)
		{
			if (inputField != null)
			{
				// Only an exact type match is found; a subclass of a mapped field type gets no
				// entry and yields null.
				Type type = (Type) fieldTable[inputField.GetType()];
				
				if (type != null)
				{
					// The matched type must have a public constructor taking a single string, or
					// GetConstructor returns null and Invoke fails.
					return (GarbeNo.PDFMergician.Core.Field) type.GetConstructor(parameters).Invoke(new object[] {inputField.FullName});
				}
			}

			// Null input and unmapped field types both end here.
			return null;
		}

		private static Hashtable CreateFieldTable()
		{
			Hashtable fieldTable = new Hashtable();

			Assembly assembly = typeof(FieldConverter).Assembly;

			foreach (Type type in assembly.GetTypes())
			{
				TargetTypeAttribute[] fieldConstructorAttributes = (TargetTypeAttribute[]) type.GetCustomAttributes(typeof(TargetTypeAttribute), false);
					
				foreach (TargetTypeAttribute fieldConstructorAttribute in fieldConstructorAttributes)
				{
					fieldTable.Add(fieldConstructorAttribute.TargetType, type);
				}
			}

			return fieldTable;
		}
	}
}
