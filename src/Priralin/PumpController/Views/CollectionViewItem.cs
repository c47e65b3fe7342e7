/*
 * Base class for collection cells: a FrameLayout holding a wrap-content LinearLayout that
 * subclasses fill, plus the IView members the cross-platform layer reads. The adapter sets
 * Position and calls Configure after each bind, and calls Unbind when the holder is recycled.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;

using WelbeBex.Xplat.UI;
using WelbeBex.Xplat;
using Priralin.PumpController.Models;
using WelbeBex.Xplat.UI.Droid;
using Android.Graphics.Drawables;

namespace Priralin.PumpController.Views
{
    public abstract class CollectionViewItem : FrameLayout, IContainerView, ICollectionViewItem
    {
        public abstract void Configure();

        public abstract void ConfigureNative();

        public abstract void Unbind();


        public object Data { get; set; }

        void IView.ConfigureDefaults()
        {
        }

        public LinearLayout View { get; set; }

        /// <summary>
        /// Stays (-1,-1) until the adapter binds the item as a row; header items keep this value.
        /// </summary>
        public Position Position { get; set; } = new Position(-1, -1);

        public CollectionViewItem(Android.Content.Context context) : base(context)
        {
            View = new LinearLayout(context);
            this.AddView(View, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
        }

        public bool IsHidden
        {
            // Hiding uses Gone, so the item also gives up its layout space.
            get => this.AsNative().Visibility == Android.Views.ViewStates.Gone;
            set => this.AsNative().Visibility = value ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible;
        }

        /// <summary>
        /// Measured sizes, which are zero until the first measure pass.
        /// </summary>
        public float WidthFloat
        {
            get => this.AsNative().MeasuredWidth;
        }

        public float HeightFloat
        {
            get => this.AsNative().MeasuredHeight;
        }

        public Colour BackgroundColour
        {
            // Any background that isn't a plain ColorDrawable reads back as transparent.
            get => (Colour)(this.AsNative().Background as ColorDrawable ?? Colour.Transparent);
            set => this.AsNative().Background = (ColorDrawable)value;
        }

        int IView.Width => base.Width;
        int IView.Height => base.Height;
    }
}
