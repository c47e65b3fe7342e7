/*
 * Defines the contract for a row of selectable text or image segments. Selection is by zero-based
 * index, and ValueChanged reports the chosen index in SegmentedControlValueChangedEventArgs.
 */
using System;
using WelbeBex.Xplat.UI;

namespace Priralin.PumpController.Interfaces
{
    public interface ISegmentedControl : IView
    {
        event EventHandler<SegmentedControlValueChangedEventArgs> ValueChanged;

        Colour TintColor { get; set; }

        void SetItems(string[] items);
        void SetItems(Image[] items);
        void SetTextColor(Colour color);
        void SetSelectedTextColor(Colour color);
        void SetFont(Font font);

        int SelectedSegment { get; set; }
    }

    public class SegmentedControlValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Index is set only here, so the chosen index cannot change after the event is raised.
        /// </summary>
        public SegmentedControlValueChangedEventArgs(int index)
        {
            this.Index = index;
        }

        public int Index { get; private set; }
    }
}
