/*
 * Horizontal banner with an emblem image and a label, both built once in the constructor. The
 * Image and Text bindables copy each new value into those two children from their change
 * callbacks, so the children always show the last value set. A tap on the emblem does nothing
 * except raise EmblemTapped.
 */
using System;
using Xamarin.Forms;

namespace CustomControls.LayoutControls
{
    public class TopBaner : ContentView
    {
        public static readonly BindableProperty ImageProperty = BindableProperty.Create(nameof(Image), typeof(string), typeof(TopBaner), propertyChanged: (bindable, oldValue, newValue) =>
            ((TopBaner)bindable).emblem.Source = (string)newValue);

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TopBaner), propertyChanged: (bindable, oldValue, newValue) =>
            ((TopBaner)bindable).label.Text = (string)newValue);

        private readonly Image emblem = new Image();
        private readonly Label label = new Label();

        public event EventHandler EmblemTapped;

        public TopBaner()
        {
            var tap = new TapGestureRecognizer();
            // The banner, not the image, is passed as sender, and the subscriber list is read at
            // each tap, so handlers added later still receive taps.
            tap.Tapped += (sender, e) => EmblemTapped?.Invoke(this, e);
            emblem.GestureRecognizers.Add(tap);
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { emblem, label } };
        }

        public string Image
        {
            get { return (string)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
