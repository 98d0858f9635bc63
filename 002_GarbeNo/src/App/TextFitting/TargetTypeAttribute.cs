/*
 * Attribute that holds one Type given at construction and returns it unchanged through TargetType.
 */
namespace App.TextFitting
{
	using System;

	internal sealed class TargetTypeAttribute : Attribute
	{
		private readonly Type _targetType;

		public TargetTypeAttribute(Type targetType)
		{
			_targetType = targetType;
		}

		public Type TargetType
		{
			get { return _targetType; }
		}
	}
}
