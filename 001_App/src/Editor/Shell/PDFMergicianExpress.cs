/*
 * Provides three editor pieces: a positioned element that stores its box as left, bottom, width
 * and height and raises events for z-order, moves, paint and changes; an abstract drop target that
 * accepts dragged file lists; and a color picker panel that keeps red, green and blue byte,
 * percent and hex inputs in step. In the color panel, every input edit goes through the Red,
 * Green, Blue or SetColor setters, which compare against the channel bindings before calling
 * ApplyChange. The hex box is written only while it does not report focus, and it is read only
 * while it does.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.Editors;
using Controls;
using App.Controls;
namespace Editor.Shell
{
	public partial class BoundedElement
	{
		/// <summary>
		/// Handler fields are added to and removed from under lock(this), but the On... methods
		/// read and invoke them without taking the lock.
		/// </summary>
		private MovingEventHandler moving;
		private ElementEventHandler changed;
		private EventHandler zOrderChanged;
		private PaintEventHandler paint;
		private EventHandler invalidated;
		private EventHandler refresh;
		private int zOrder;
		private float left;
		private float bottom;
		private float width;
		private float height;
		private object tag;
		private bool highlighted;
		private bool selected;
		public void AddMovingHandler(MovingEventHandler handler)
		{
			lock (this)
			{
				this.moving += handler;
			}
		}
		public void RemoveMovingHandler(MovingEventHandler handler)
		{
			lock (this)
			{
				this.moving -= handler;
			}
		}
		public event ElementEventHandler Changed
		{
			add
			{
				lock (this)
				{
					this.changed += value;
				}
			}
			remove
			{
				lock (this)
				{
					this.changed -= value;
				}
			}
		}
		public void AddZOrderChangedHandler(EventHandler handler)
		{
			lock (this)
			{
				this.zOrderChanged += handler;
			}
		}
		public void RemoveZOrderChangedHandler(EventHandler handler)
		{
			lock (this)
			{
				this.zOrderChanged -= handler;
			}
		}
		public void AddPaintHandler(PaintEventHandler handler)
		{
			lock (this)
			{
				this.paint += handler;
			}
		}
		public void RemovePaintHandler(PaintEventHandler handler)
		{
			lock (this)
			{
				this.paint -= handler;
			}
		}
		public event EventHandler Invalidated
		{
			add
			{
				lock (this)
				{
					this.invalidated += value;
				}
			}
			remove
			{
				lock (this)
				{
					this.invalidated -= value;
				}
			}
		}
		/// <summary>
		/// Setting the same value raises nothing; only a real change fires the z-order handlers.
		/// </summary>
		public int ZOrder
		{
			get
			{
				return this.zOrder;
			}
			set
			{
				if (this.zOrder != value)
				{
					this.zOrder = value;
					this.OnZOrderChanged(EventArgs.Empty);
				}
			}
		}
		public object Tag
		{
			get
			{
				return this.tag;
			}
			set
			{
				this.tag = value;
			}
		}
		public float Left
		{
			get
			{
				return this.left;
			}
			set
			{
				if (this.left != value)
				{
					// Moving one coordinate keeps the other, so Left and Bottom both funnel
					// through SetLocation with a full point.
					this.SetLocation(value, this.bottom);
				}
			}
		}
		public float Bottom
		{
			get
			{
				return this.bottom;
			}
			set
			{
				if (this.bottom != value)
				{
					this.SetLocation(this.left, value);
				}
			}
		}
		public float Right
		{
			get
			{
				return this.left + this.width;
			}
		}
		/// <summary>
		/// Top is bottom minus height, so y grows downward and Bottom is the larger edge; with
		/// bottom 50 and height 20, Top is 30.
		/// </summary>
		public float Top
		{
			get
			{
				return this.bottom - this.height;
			}
		}
		public float Width
		{
			get
			{
				return this.width;
			}
			set
			{
				if (this.width != value)
				{
					this.SetSize(value, this.height);
				}
			}
		}
		public float Height
		{
			get
			{
				return this.height;
			}
			set
			{
				if (this.height != value)
				{
					this.SetSize(this.width, value);
				}
			}
		}
		public PointF Location
		{
			get
			{
				return new PointF(this.left, this.bottom);
			}
			set
			{
				if (value.X != this.left || value.Y != this.bottom)
				{
					this.SetLocation(value.X, value.Y);
				}
			}
		}
		public SizeF Size
		{
			get
			{
				return new SizeF(this.width, this.height);
			}
			set
			{
				if ((this.width != value.Width) || (this.height != value.Height))
				{
					this.SetSize(value.Width, value.Height);
				}
			}
		}
		public RectangleF Bounds
		{
			get
			{
				// The rectangle's Y is the top edge, matching Top, not the stored bottom.
				return new RectangleF(this.left, this.bottom - this.height, this.width, this.height);
			}
			set
			{
				float num = value.X;
				// Converts the rectangle's top-based Y back to the stored bottom: Y 10 with Height
				// 20 gives bottom 30. Location and size are applied as separate steps, each only
				// when it differs.
				float num2 = value.Y + value.Height;
				float width = value.Width;
				float height = value.Height;
				if (this.left != num || this.bottom != num2)
				{
					this.SetLocation(num, num2);
				}
				if (this.width != width || this.height != height)
				{
					this.SetSize(width, height);
				}
			}
		}
		public bool Highlighted
		{
			get
			{
				return this.highlighted;
			}
			// Only the field changes here; no event is raised and nothing is invalidated.
			set
			{
				if (this.highlighted != value)
				{
					this.highlighted = value;
				}
			}
		}
		public bool Selected
		{
			get
			{
				return this.selected;
			}
			set
			{
				if (this.selected != value)
				{
					this.selected = value;
				}
			}
		}
		public bool ContainsPoint(float x, float y)
		{
			// Left, top and bottom edges are inclusive but the right edge is exclusive: with left
			// 0 and width 10, x 10 is outside.
			return x >= this.left && x < this.left + this.width && y <= this.bottom && y >= this.bottom - this.height;
		}
		public virtual void OnPaint(Graphics graphics)
		{
			if (this.paint != null)
			{
				// The clip rectangle starts at 0,0 and truncates the float size, so width 10.7
				// gives 10 pixels.
				this.paint(this, new PaintEventArgs(graphics, new Rectangle(0, 0, (int)this.Width, (int)this.Height)));
			}
		}
		public void RaiseRefresh()
		{
			if (this.refresh != null)
			{
				this.refresh(this, EventArgs.Empty);
			}
		}
		protected virtual void OnZOrderChanged(EventArgs e)
		{
			if (this.zOrderChanged != null)
			{
				this.zOrderChanged(this, e);
			}
		}
		protected virtual void OnMoving(MovingEventArgs e)
		{
			if (this.moving != null)
			{
				this.moving(this, e);
			}
		}
		protected virtual void OnElementChanged(ElementEventArgs e)
		{
			if (this.changed != null)
			{
				this.changed(this, e);
			}
		}
	}
}
namespace App.Exporting.Paths
{
	/// <summary>
	/// The subclass decides which file lists it accepts and what to do with them. This class
	/// handles the drag protocol and tracks whether a usable drag is hovering, repainting the
	/// control when that state flips.
	/// </summary>
	public abstract class FileDropTarget : IControlObserver
	{
		private bool dragActive;
		public FileDropTarget(IControlObserver owner) : base(owner)
		{
		}
		protected abstract void OnFilesDropped(string[] files);
		protected abstract bool CanAcceptFiles(string[] files);
		public override bool OnDragDrop(ControlBase control, KeyInputEventArgs e)
		{
			try
			{
				if (this.HasAcceptableFiles(e))
				{
					// HasAcceptableFiles has already confirmed a non-empty string array that the
					// subclass accepts.
					string[] data = (string[])e.Data.GetData(DataFormats.FileDrop);
					this.OnFilesDropped(data);
					return true;
				}
				return base.OnDragDrop(control, e);
			}
			finally
			{
				// Runs on both paths and on exceptions, so the hover state is always cleared after
				// a drop.
				this.SetDragActive(control, false);
			}
		}
		public override bool OnDragOver(ControlBase control, KeyInputEventArgs e)
		{
			if (this.HasAcceptableFiles(e))
			{
				// Copy is reported only for acceptable lists; other drags fall through to the base
				// observer.
				e.Effect = DragDropEffects.Copy;
				this.SetDragActive(control, true);
				return true;
			}
			this.SetDragActive(control, false);
			return base.OnDragOver(control, e);
		}
		public override void OnDragLeave(ControlBase control, EventArgs e)
		{
			this.SetDragActive(control, false);
			base.OnDragLeave(control, e);
		}
		private void SetDragActive(ControlBase control, bool active)
		{
			// Invalidates only on a transition, so repeated drag-over events for the same drag do
			// not repaint each time.
			if (this.dragActive != active)
			{
				this.dragActive = active;
				control.Invalidate();
			}
		}
		private bool HasAcceptableFiles(KeyInputEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] array = e.Data.GetData(DataFormats.FileDrop) as string[];
				// Rejects a null or empty list before asking the subclass, so CanAcceptFiles
				// always receives at least one path.
				return array != null && array.Length >= 1 && this.CanAcceptFiles(array);
			}
			return false;
		}
	}
	internal class ElementChangedHandler : UserControl
	{
		private ProjectStatus activeModel;
		public ElementChangedHandler()
		{
		}
		protected virtual void OnActiveModelChanged()
		{
		}
		/// <summary>
		/// The base returns null; callers get a disposable scope only where a subclass overrides
		/// this.
		/// </summary>
		internal virtual IDisposable CreateUpdateScope()
		{
			return null;
		}
		internal ProjectStatus GetActiveModel()
		{
			return this.activeModel;
		}
		internal void SetActiveModel(ProjectStatus model)
		{
			// The hook runs on every call, even when the same model is set again.
			this.activeModel = model;
			this.OnActiveModelChanged();
		}
	}
	internal sealed class ElementSize : ISizeProvider
	{
		private Size size;
		public Size GetDefaultSize()
		{
			return this.size;
		}
		public Size GetCurrentSize()
		{
			return this.size;
		}
		/// <summary>
		/// Returns the given size unchanged; no clamping is applied.
		/// </summary>
		public Size Normalize(Size size)
		{
			return size;
		}
	}
}
namespace App.Forms.Options
{
	/// <summary>
	/// Pairs each color channel's 0–255 input with a 0–100 percent input through a ChannelBinding,
	/// and reflects the three channels as a six-digit hex string.
	/// </summary>
	public class ColorPickerPanel : ChannelBase
	{
		private readonly ChannelBase.ChannelBinding redChannel;
		private readonly ChannelBase.ChannelBinding greenChannel;
		private readonly ChannelBase.ChannelBinding blueChannel;
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel layoutPanel;
		private IntegerInput redInput;
		private IntegerInput blueInput;
		private IntegerInput greenInput;
		private Label redLabel;
		private Label greenLabel;
		private Label blueLabel;
		private IntegerInput bluePercentInput;
		private IntegerInput redPercentInput;
		private IntegerInput greenPercentInput;
		private Label hexLabel;
		private DevComponents.DotNetBar.Controls.TextBoxX hexInput;
		public ColorPickerPanel()
		{
			this.InitializeComponent();
			this.redChannel = new ChannelBase.ChannelBinding(this.redInput, this.redPercentInput);
			this.greenChannel = new ChannelBase.ChannelBinding(this.greenInput, this.greenPercentInput);
			this.blueChannel = new ChannelBase.ChannelBinding(this.blueInput, this.bluePercentInput);
			this.redInput.ValueChanged += new EventHandler(delegate(object sender, EventArgs e)
			{
				this.Red = this.redInput.Value;
			});
			this.greenInput.ValueChanged += new EventHandler(delegate(object sender, EventArgs e)
			{
				this.Green = this.greenInput.Value;
			});
			this.blueInput.ValueChanged += new EventHandler(delegate(object sender, EventArgs e)
			{
				this.Blue = this.blueInput.Value;
			});
			this.redPercentInput.ValueChanged += new EventHandler(delegate(object sender, EventArgs e)
			{
				// Percent edits are converted to a byte value before entering the same setter path
				// as the byte inputs.
				this.Red = ChannelBase.PercentToByte(this.redPercentInput.Value);
			});
			this.greenPercentInput.ValueChanged += new EventHandler(delegate(object sender, EventArgs e)
			{
				this.Green = ChannelBase.PercentToByte(this.greenPercentInput.Value);
			});
			this.bluePercentInput.ValueChanged += new EventHandler(delegate(object sender, EventArgs e)
			{
				this.Blue = ChannelBase.PercentToByte(this.bluePercentInput.Value);
			});
			this.hexInput.TextChanged += new EventHandler(this.OnHexTextChanged);
			this.hexInput.LostFocus += new EventHandler(delegate(object sender, EventArgs e)
			{
				// When focus leaves, the hex text is rebuilt from the channel values.
				// UpdateHexText writes only if the box no longer reports focus.
				this.UpdateHexText(0);
			});
		}
		public void SetColor(int red, int green, int blue)
		{
			if ((int)this.redChannel != red || (int)this.greenChannel != green || (int)this.blueChannel != blue)
			{
				// All three channels and the hex text are updated inside one ApplyChange action,
				// not three separate ones.
				this.ApplyChange(0, new Action<int>[]
				{
					delegate(int value)
					{
						this.redChannel.SetValue(red);
						this.greenChannel.SetValue(green);
						this.blueChannel.SetValue(blue);
						this.UpdateHexText(value);
					}
				});
			}
		}
		public int Red
		{
			get
			{
				return (int)this.redChannel;
			}
			set
			{
				// The guard skips ApplyChange when the value is unchanged. Without it, the binding
				// update could trigger the input's ValueChanged again and re-enter this setter.
				if ((int)this.redChannel != value)
				{
					this.ApplyChange(value, new Action<int>[]
					{
						new Action<int>(this.redChannel.SetValue)
					});
				}
			}
		}
		public int Green
		{
			get
			{
				return (int)this.greenChannel;
			}
			set
			{
				if ((int)this.greenChannel != value)
				{
					this.ApplyChange(value, new Action<int>[]
					{
						new Action<int>(this.greenChannel.SetValue)
					});
				}
			}
		}
		public int Blue
		{
			get
			{
				return (int)this.blueChannel;
			}
			set
			{
				if ((int)this.blueChannel != value)
				{
					this.ApplyChange(value, new Action<int>[]
					{
						new Action<int>(this.blueChannel.SetValue)
					});
				}
			}
		}
		private void UpdateHexText(int value)
		{
			if (!this.hexInput.ContainsFocus)
			{
				// Red 255, green 128 and blue 0 format as FF8000.
				string text = string.Format("{0:X2}{1:X2}{2:X2}", (int)this.redChannel, (int)this.greenChannel, (int)this.blueChannel);
				this.hexInput.Text = text;
			}
		}
		private void OnHexTextChanged(object sender, EventArgs e)
		{
			// Reacting only while focused separates user typing from the text UpdateHexText
			// writes, which happens only when the box is not focused.
			if (this.hexInput.ContainsFocus)
			{
				string text = this.hexInput.Text.Trim();
				text = text.Replace("#", "");
				// Left padding makes short entries read as low digits: "F80" becomes "000F80",
				// giving red 0, green 15 and blue 128.
				text = text.PadLeft(6, '0');
				CultureInfo invariantCulture = CultureInfo.InvariantCulture;
				int num;
				// A pair that does not parse becomes 0 instead of rejecting the whole entry, so
				// "ZZ1234" gives 0, 18 and 52.
				if (!int.TryParse(text.Substring(0, 2), NumberStyles.HexNumber, invariantCulture, out num))
				{
					num = 0;
				}
				int num2;
				if (!int.TryParse(text.Substring(2, 2), NumberStyles.HexNumber, invariantCulture, out num2))
				{
					num2 = 0;
				}
				int num3;
				if (!int.TryParse(text.Substring(4, 2), NumberStyles.HexNumber, invariantCulture, out num3))
				{
					num3 = 0;
				}
				this.SetColor(num, num2, num3);
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Lays out a four-row grid with labels in column 0, byte inputs in column 1 and percent
		/// inputs in column 2. The hex box spans columns 1 and 2 and is capped at six characters.
		/// Byte inputs are limited to 0–255 and percent inputs to 0–100.
		/// </summary>
		private void InitializeComponent()
		{
			this.layoutPanel = new TableLayoutPanel();
			this.bluePercentInput = new IntegerInput();
			this.redInput = new IntegerInput();
			this.blueInput = new IntegerInput();
			this.greenInput = new IntegerInput();
			this.redLabel = new Label();
			this.greenLabel = new Label();
			this.blueLabel = new Label();
			this.redPercentInput = new IntegerInput();
			this.greenPercentInput = new IntegerInput();
			this.hexLabel = new Label();
			this.hexInput = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.layoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.bluePercentInput).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.redInput).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.blueInput).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.greenInput).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.redPercentInput).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.greenPercentInput).BeginInit();
			base.SuspendLayout();
			this.layoutPanel.AutoSize = true;
			this.layoutPanel.ColumnCount = 3;
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40f));
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60f));
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60f));
			this.layoutPanel.Controls.Add(this.bluePercentInput, 2, 2);
			this.layoutPanel.Controls.Add(this.redInput, 1, 0);
			this.layoutPanel.Controls.Add(this.blueInput, 1, 2);
			this.layoutPanel.Controls.Add(this.greenInput, 1, 1);
			this.layoutPanel.Controls.Add(this.redLabel, 0, 0);
			this.layoutPanel.Controls.Add(this.greenLabel, 0, 1);
			this.layoutPanel.Controls.Add(this.blueLabel, 0, 2);
			this.layoutPanel.Controls.Add(this.redPercentInput, 2, 0);
			this.layoutPanel.Controls.Add(this.greenPercentInput, 2, 1);
			this.layoutPanel.Controls.Add(this.hexLabel, 0, 3);
			this.layoutPanel.Controls.Add(this.hexInput, 1, 3);
			this.layoutPanel.Location = new Point(0, 0);
			this.layoutPanel.Name = "colorTableLayoutPanel";
			this.layoutPanel.RowCount = 4;
			this.layoutPanel.RowStyles.Add(new RowStyle());
			this.layoutPanel.RowStyles.Add(new RowStyle());
			this.layoutPanel.RowStyles.Add(new RowStyle());
			this.layoutPanel.RowStyles.Add(new RowStyle());
			this.layoutPanel.Size = new Size(160, 104);
			this.layoutPanel.TabIndex = 6;
			this.bluePercentInput.AllowEmptyState = false;
			this.bluePercentInput.AutoOverwrite = true;
			this.bluePercentInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.bluePercentInput.DisplayFormat = "d% %";
			this.bluePercentInput.Dock = DockStyle.Top;
			this.bluePercentInput.Location = new Point(103, 55);
			this.bluePercentInput.MaxValue = 100;
			this.bluePercentInput.MinValue = 0;
			this.bluePercentInput.Name = "kInput";
			this.bluePercentInput.ShowUpDown = true;
			this.bluePercentInput.Size = new Size(54, 20);
			this.bluePercentInput.TabIndex = 10;
			this.redInput.AllowEmptyState = false;
			this.redInput.AutoOverwrite = true;
			this.redInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.redInput.Dock = DockStyle.Top;
			this.redInput.Location = new Point(43, 3);
			this.redInput.MaxValue = 255;
			this.redInput.MinValue = 0;
			this.redInput.Name = "rInput";
			this.redInput.ShowUpDown = true;
			this.redInput.Size = new Size(54, 20);
			this.redInput.TabIndex = 3;
			this.blueInput.AllowEmptyState = false;
			this.blueInput.AutoOverwrite = true;
			this.blueInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.blueInput.Dock = DockStyle.Top;
			this.blueInput.Location = new Point(43, 55);
			this.blueInput.MaxValue = 255;
			this.blueInput.MinValue = 0;
			this.blueInput.Name = "bInput";
			this.blueInput.ShowUpDown = true;
			this.blueInput.Size = new Size(54, 20);
			this.blueInput.TabIndex = 2;
			this.greenInput.AllowEmptyState = false;
			this.greenInput.AutoOverwrite = true;
			this.greenInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.greenInput.Dock = DockStyle.Top;
			this.greenInput.Location = new Point(43, 29);
			this.greenInput.MaxValue = 255;
			this.greenInput.MinValue = 0;
			this.greenInput.Name = "gInput";
			this.greenInput.ShowUpDown = true;
			this.greenInput.Size = new Size(54, 20);
			this.greenInput.TabIndex = 4;
			this.redLabel.Anchor = AnchorStyles.Right;
			this.redLabel.AutoSize = true;
			this.redLabel.ImeMode = ImeMode.NoControl;
			this.redLabel.Location = new Point(22, 6);
			this.redLabel.Name = "defaultLabel";
			this.redLabel.Size = new Size(15, 13);
			this.redLabel.TabIndex = 5;
			this.redLabel.Text = "R";
			this.greenLabel.Anchor = AnchorStyles.Right;
			this.greenLabel.AutoSize = true;
			this.greenLabel.ImeMode = ImeMode.NoControl;
			this.greenLabel.Location = new Point(22, 32);
			this.greenLabel.Name = "selectedLabel";
			this.greenLabel.Size = new Size(15, 13);
			this.greenLabel.TabIndex = 6;
			this.greenLabel.Text = "G";
			this.blueLabel.Anchor = AnchorStyles.Right;
			this.blueLabel.AutoSize = true;
			this.blueLabel.ImeMode = ImeMode.NoControl;
			this.blueLabel.Location = new Point(23, 58);
			this.blueLabel.Name = "hoverLabel";
			this.blueLabel.Size = new Size(14, 13);
			this.blueLabel.TabIndex = 7;
			this.blueLabel.Text = "B";
			this.redPercentInput.AllowEmptyState = false;
			this.redPercentInput.AutoOverwrite = true;
			this.redPercentInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.redPercentInput.DisplayFormat = "d% %";
			this.redPercentInput.Dock = DockStyle.Top;
			this.redPercentInput.Location = new Point(103, 3);
			this.redPercentInput.MaxValue = 100;
			this.redPercentInput.MinValue = 0;
			this.redPercentInput.Name = "cInput";
			this.redPercentInput.ShowUpDown = true;
			this.redPercentInput.Size = new Size(54, 20);
			this.redPercentInput.TabIndex = 8;
			this.greenPercentInput.AllowEmptyState = false;
			this.greenPercentInput.AutoOverwrite = true;
			this.greenPercentInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.greenPercentInput.DisplayFormat = "d% %";
			this.greenPercentInput.Dock = DockStyle.Top;
			this.greenPercentInput.Location = new Point(103, 29);
			this.greenPercentInput.MaxValue = 100;
			this.greenPercentInput.MinValue = 0;
			this.greenPercentInput.Name = "mInput";
			this.greenPercentInput.ShowUpDown = true;
			this.greenPercentInput.Size = new Size(54, 20);
			this.greenPercentInput.TabIndex = 9;
			this.hexLabel.Anchor = AnchorStyles.Right;
			this.hexLabel.AutoSize = true;
			this.hexLabel.Location = new Point(11, 84);
			this.hexLabel.Name = "hexLabel";
			this.hexLabel.Size = new Size(26, 13);
			this.hexLabel.TabIndex = 11;
			this.hexLabel.Text = "Hex:";
			this.hexInput.Border.Class = "TextBoxBorder";
			this.layoutPanel.SetColumnSpan(this.hexInput, 2);
			this.hexInput.Dock = DockStyle.Top;
			this.hexInput.Location = new Point(43, 81);
			this.hexInput.MaxLength = 6;
			this.hexInput.Name = "hexInput";
			this.hexInput.Size = new Size(114, 20);
			this.hexInput.TabIndex = 12;
			this.hexInput.TextAlign = HorizontalAlignment.Right;
			this.hexInput.WatermarkEnabled = false;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			base.Controls.Add(this.layoutPanel);
			base.Name = "ColorPicker";
			base.Size = new Size(163, 150);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.bluePercentInput).EndInit();
			((System.ComponentModel.ISupportInitialize)this.redInput).EndInit();
			((System.ComponentModel.ISupportInitialize)this.blueInput).EndInit();
			((System.ComponentModel.ISupportInitialize)this.greenInput).EndInit();
			((System.ComponentModel.ISupportInitialize)this.redPercentInput).EndInit();
			((System.ComponentModel.ISupportInitialize)this.greenPercentInput).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
