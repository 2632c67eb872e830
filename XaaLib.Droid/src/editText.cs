/*
 * Marks an EditText as failed or passed by replacing its background with a red or green
 * rectangular outline, three pixels wide.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Widget;
using System;

namespace XaaLib.Droid
{
    public static class editText
    {
        public static void SetRequiredError(EditText editText)
        {
            // Any exception is caught and ignored, so a failed call returns normally.
            try
            {
                ShapeDrawable mdrawable = new ShapeDrawable(new RectShape());
                mdrawable.Paint.Color = Color.Red;
                mdrawable.Paint.SetStyle(Paint.Style.Stroke);
                mdrawable.Paint.StrokeWidth = 3f;
                // Replaces the previous background; nothing here restores it.
                editText.Background = mdrawable;
            }
            catch (Exception)
            {
            }
        }

        public static void SetSuccess(EditText editText)
        {
            try
            {
                // Same outline as SetRequiredError, differing only in the green color.
                ShapeDrawable mdrawable = new ShapeDrawable(new RectShape());
                mdrawable.Paint.Color = Color.Green;
                mdrawable.Paint.SetStyle(Paint.Style.Stroke);
                mdrawable.Paint.StrokeWidth = 3f;
                editText.Background = mdrawable;
            }
            catch (Exception)
            {
            }
        }
    }
}
