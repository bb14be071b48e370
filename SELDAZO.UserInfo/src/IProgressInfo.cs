namespace SELDAZO.UserInfo
{
    /// <summary>
    /// What a progress window offers to ProgressInfo, which calls each member on the window's own
    /// thread.
    /// </summary>
    public interface IProgressInfo
    {
        /// <summary>
        /// Advances the counter by one.
        /// </summary>
        void Next();

        /// <summary>
        /// Sets the counter's maximum.
        /// </summary>
        void SetMax(int max);

        /// <summary>
        /// Advances the counter by the given step.
        /// </summary>
        void Step(int step);

        /// <summary>
        /// Sets the counter's value.
        /// </summary>
        void SetValue(int value);

        /// <summary>
        /// Sets the information text.
        /// </summary>
        void SetInfo(string info);

        /// <summary>
        /// Sets the window's caption.
        /// </summary>
        void SetCaption(string caption);

        /// <summary>
        /// Sets the label in front of the information text.
        /// </summary>
        void SetLabel(string label);

        /// <summary>
        /// Puts the ready text into the information text.
        /// </summary>
        void Reset();

        /// <summary>
        /// Puts the ready text into the information text and sets the counter's maximum.
        /// </summary>
        void Reset(int max);

        /// <summary>
        /// Starts animating the counter, one step each interval in milliseconds.
        /// </summary>
        void StartBackGroundRun(int interval);

        /// <summary>
        /// Stops animating the counter.
        /// </summary>
        void StopBackGroundRun();
    }
}
