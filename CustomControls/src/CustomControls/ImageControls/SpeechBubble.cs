/*
 * Draws the view as one closed path stroked in blue and filled white, with its points taken only
 * from the rect passed to Draw. It also exposes bindable colour and correctness properties through
 * the Xamarin.Forms property system, plus helpers that derive inset rectangles from a control
 * rect.
 */
using System;


using Xamarin.Forms;
using NGraphics;
using NControl.Abstractions;

using CustomControls.Extentions;
using Color = Xamarin.Forms.Color;
using Rect = NGraphics.Rect;

namespace CustomControls.ImageControls
{
	public class SpeechBubble : NControl.Abstractions.NControlView
	{

		/// <summary>
		/// Inset used by SetRealRect; it shifts the origin by 5 and shrinks each side by 5 * 5 =
		/// 25.
		/// </summary>
		private readonly double borderRadius = 5d;

		private readonly NControl.Abstractions.NControlView correctness;



		private Rect realRect;

		public event EventHandler OnTouched;


		public SpeechBubble()
		{
		}

		/// <summary>
		/// The base view draws first, then the path is drawn over it with fixed colours converted
		/// by ToNgraphicsColor.
		/// </summary>
		public override void Draw(NGraphics.ICanvas canvas, NGraphics.Rect rect)
		{
			base.Draw(canvas, rect);
			var bottomTriangle = new Path(new Pen(Color.Blue.ToNgraphicsColor(), 13d), new SolidBrush(Color.White.ToNgraphicsColor()));
			// The path runs top-left, to the bottom-right corner, to x = Width * 0.37 on the top
			// edge, then closes back to the origin; a 10-wide rect gives a top vertex at 3.7.
			bottomTriangle.MoveTo(0, 0);
			bottomTriangle.LineTo(rect.Width, rect.Height);
			bottomTriangle.LineTo(rect.Width * 0.37, 0);
			bottomTriangle.Close();
			bottomTriangle.Draw(canvas);

		}

		/// <summary>
		/// Example: a rect (0, 0, 100, 60) gives realRect X = 5, Y = 5, Width = 75, Height = 35.
		/// </summary>
		void SetRealRect(Rect rect)//내부 이미지
		{
			realRect.X = rect.X + borderRadius;
			realRect.Y = rect.Y + borderRadius;
			realRect.Width = rect.Width - 5 * borderRadius;
			realRect.Height = rect.Height - 5 * borderRadius;
		}

		/// <summary>
		/// Offsets the origin by a 21st of each side and takes a fifth of each side. For (0, 0,
		/// 105, 210) that gives (5, 10, 21, 42).
		/// </summary>
		Rect GetImageRect(Rect controlRext)
		{
			
			return new Rect(controlRext.X + controlRext.Width/21, controlRext.Y + controlRext.Height / 21, controlRext.Width / 5, controlRext.Height / 5);

		}
		#region Bindable Properties

		/// <summary>
		/// Defaults to Gray with one-way binding. The callback writes the new value back through
		/// the CLR property.
		/// </summary>
		public static BindableProperty CorrectFillColorProperty = BindableProperty.Create("CorrectFillColor", typeof(Color), typeof(SpeechBubble), Color.Gray, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
		{
			var correctControl = (SpeechBubble)bindable;
			correctControl.CorrectFillColor = (Color)newValue;
		});

		public Color CorrectFillColor
		{
			get { return (Color)GetValue(CorrectFillColorProperty); }
			set { SetValue(CorrectFillColorProperty, value); }
		}

		public static BindableProperty WrongFillColorProperty = BindableProperty.Create("WrongFillColor", typeof(Color), typeof(SpeechBubble), Color.Gray, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
		{
			var wrongControl = (SpeechBubble)bindable;
			wrongControl.WrongFillColor = (Color)newValue;
		});

		public Color WrongFillColor
		{
			get { return (Color)GetValue(WrongFillColorProperty); }
			set { SetValue(WrongFillColorProperty, value); }
		}

		/// <summary>
		/// IsCorrect defaults to true and uses the default binding mode.
		/// </summary>
		public static BindableProperty IsCorrectProperty = BindableProperty.Create("IsCorrect", typeof(bool), typeof(SpeechBubble), true, BindingMode.Default, propertyChanged: (bindable, oldValue, newValue) =>
		{
			var correctControl = (SpeechBubble)bindable;
			correctControl.IsCorrect = (bool)newValue;
		});

		public bool IsCorrect
		{
			get { return (bool)GetValue(IsCorrectProperty); }
			set{ SetValue(IsCorrectProperty, value);}
		}

		#endregion

	}
}
