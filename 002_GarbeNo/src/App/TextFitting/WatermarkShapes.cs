using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using TallComponents.PDF.Shapes;
using TallComponents.PDF;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Fonts;

using GarbeNo.PDFMergician.Core;
using Barcodes;
using App.Strings;
using Page = TallComponents.PDF.Page;

namespace App.TextFitting
{
	/// <summary>
	/// The read-only default watermark and means to generate it.
	/// </summary>
	internal sealed class WatermarkShapes : System.Collections.Generic.IEnumerable<TallComponents.PDF.Shapes.Shape>, System.Collections.IEnumerable, ILayerBase
	{
		readonly bool enabled;
		
		ShapeCollection shapes;
		

		// Methods.
		/// <summary>
		/// Generates a default watermark.
		/// </summary>
		/// <param name="enabled"></param>
		internal WatermarkShapes ( Boolean enabled )
			{
				this.enabled = enabled;
			}
		
		/// <summary>
		/// The interface comprehensive <see cref="App.TextFitting.ILayerBase.Static"/> property.
		/// </summary>
		bool ILayerBase.Static
			{
				get
					{
						return true;
					}
			}

		/// <summary>
		/// The interface comprehensive <see cref="App.TextFitting.ILayerBase.Attach"/> method.
		/// </summary>
		/// <param name="_page"></param>
		void ILayerBase.Attach ( Page _page )
			{
				// When disabled, nothing is added to the page and the enumerator yields nothing.
				if(this.enabled) {
					PageLayout lyt = new PageLayout ( _page );
					
					this.shapes = lyt.Add ( );
					
					// X and Y below read MeasuredWidth, so the text, font and size must be set
					// before them.
					TextShape t = new TextShape ( );
					
					t.Text = StringDecoder3.DecodeString ( 1622650353 );
					
					t.Font = TallComponents.PDF.Fonts.Font.CourierBold;
					
					t.FontSize = 50.0;

					t.TextColor = (TallComponents.PDF.Colors.Color) System.Drawing.Color.Salmon;

					// Rotated 45 degrees, the text spans about 0.7 of its measured width across
					// the page, so this centres it horizontally; with page width 612 and measured
					// width 300, X is (612 - 210) / 2 = 201.
					t.X = (this.shapes.Width - t.MeasuredWidth * 0.7d)/2.0d;

					// Starts the text half that span above mid-page so the slanted line straddles
					// the centre; with height 792 and measured width 300, Y is 396 + 105 = 501.
					t.Y = this.shapes.Height/2.0d + t.MeasuredWidth * 0.35d;

					t.Rotation = 45.0d;

					this.shapes.Add ( t );
				}
			}

		/// <summary>
		/// The interface comprehensive <see cref="App.TextFitting.ILayerBase.Apply"/> method on the target document.
		/// </summary>
		/// <param name="target"></param>
		void ILayerBase.Apply ( GarbeNo.PDFMergician.Core.TargetDocument target )
			{
				
			}

		/// <summary>
		/// The interface comprehensive <see cref="App.TextFitting.ILayerBase.Render"/> method.
		/// </summary>
		/// <param name="page"></param>
		/// <param name="document"></param>
		void ILayerBase.Render ( Page page, GarbeNo.PDFMergician.Core.PdfDocument document )
			{
				
			}

		/// <summary>
		/// The interface comprehensive <see cref="App.TextFitting.ILayerBase.Clone"/> method.
		/// </summary>
		/// <returns></returns>
		ILayerBase ILayerBase.Clone ( )
			{
				// Only the flag is copied; the clone builds its own shapes when it is attached.
				return ( new WatermarkShapes ( this.enabled ) );
			}
		
		/// <summary>
		/// The equitable comprehensive method.
		/// </summary>
		/// <param name="document"></param>
		/// <returns></returns>
		public bool Equals ( ILayerBase document )
			{
				WatermarkShapes dGl = document as WatermarkShapes;
				
				// A null or non-watermark layer always compares unequal.
				return dGl != null && dGl.enabled == this.enabled;
			}
		
		/// <summary>
		/// The overridden equals method.
		/// </summary>
		/// <param name="document"></param>
		/// <returns></returns>
		public override Boolean Equals ( Object document )
			{
				return this.Equals ( document as ILayerBase );
			}
		
		/// <summary>
		/// The overridden get hash code method.
		/// </summary>
		/// <returns></returns>
		public override Int32 GetHashCode ( )
			{
				return this.enabled.GetHashCode ( );
			}
		
		/// <summary>
		/// The encumbering comprehensive get enumerator method.
		/// </summary>
		/// <returns></returns>
		IEnumerator<Shape> IEnumerable<Shape>.GetEnumerator ( )
			{
				if ( this.enabled ) {
					yield return this.shapes;
				}
			}
		
		/// <summary>
		/// The encumbering comprehensive system get enumerator method.
		/// </summary>
		/// <returns></returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator ( )
			{
				return ( (System.Collections.Generic.IEnumerable<TallComponents.PDF.Shapes.Shape>) this ).GetEnumerator ( );
			}
	}
}
