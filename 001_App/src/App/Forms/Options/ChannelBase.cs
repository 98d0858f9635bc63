using System;
using System.Windows.Forms;
using DevComponents.Editors;

namespace App.Forms.Options
{
	/// <summary>
	/// Base of the colour channel panels (RGB, CMYK, gray): each channel is a value input bound to
	/// a percent input, and every change goes through ApplyChange, which ignores the echo of the
	/// inputs it writes and then raises ValueChanged once.
	/// </summary>
	public class ChannelBase : UserControl
	{
		private bool applying;

		/// <summary>
		/// Occurs when a channel value changed.
		/// </summary>
		public event EventHandler ValueChanged;

		/// <summary>
		/// Turns a percent (0 to 100) into a channel value (0 to 255).
		/// </summary>
		public static int PercentToByte(int percent)
		{
			return (int)Math.Round(percent * 255 / 100.0);
		}

		/// <summary>
		/// The same as <see cref="PercentToByte"/> (ChannelPanel's spelling).
		/// </summary>
		public static int ᜇᜇ(int percent)
		{
			return PercentToByte(percent);
		}

		/// <summary>
		/// Turns a channel value (0 to 255) into a percent (0 to 100).
		/// </summary>
		public static int ByteToPercent(int value)
		{
			return (int)Math.Round(value * 100 / 255.0);
		}

		/// <summary>
		/// Runs the actions with the value, unless a change is already being applied (the inputs
		/// the actions write report their change back), then raises ValueChanged.
		/// </summary>
		protected void ApplyChange(int value, Action<int>[] actions)
		{
			if (!applying)
			{
				applying = true;
				try
				{
					foreach (Action<int> action in actions)
					{
						action(value);
					}
				}
				finally
				{
					applying = false;
				}
				OnValueChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The same as <see cref="ApplyChange"/>.
		/// </summary>
		protected void ApplyValue(int value, Action<int>[] actions)
		{
			ApplyChange(value, actions);
		}

		/// <summary>
		/// The same as <see cref="ApplyChange"/> (ChannelPanel's spelling).
		/// </summary>
		protected void ᜈᜋ(int value, Action<int>[] actions)
		{
			ApplyChange(value, actions);
		}

		/// <summary>
		/// Adds a handler to <see cref="ValueChanged"/>.
		/// </summary>
		public void AddValueChanged(EventHandler handler)
		{
			ValueChanged += handler;
		}

		protected virtual void OnValueChanged(EventArgs e)
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, e);
			}
		}

		/// <summary>
		/// A channel: its value input and its percent input, kept showing the same value.
		/// </summary>
		public sealed class ChannelBinding
		{
			private readonly IntegerInput valueInput;
			private readonly IntegerInput percentInput;
			private int value;

			public ChannelBinding(IntegerInput valueInput, IntegerInput percentInput)
			{
				this.valueInput = valueInput;
				this.percentInput = percentInput;
				this.value = valueInput.Value;
			}

			public void SetValue(int value)
			{
				this.value = value;
				valueInput.Value = value;
				percentInput.Value = ByteToPercent(value);
			}

			/// <summary>
			/// The same as <see cref="SetValue"/> (ChannelPanel's spelling).
			/// </summary>
			public void ᜈᜑ(int value)
			{
				SetValue(value);
			}

			public static explicit operator int(ChannelBinding binding)
			{
				return binding.value;
			}
		}
	}
}
