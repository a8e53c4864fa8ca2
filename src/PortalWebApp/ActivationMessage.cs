namespace PortalWebApp
{
    /// <summary>
    /// Value type that pairs a message with a step id. Summary uses 1 for required general settings
    /// and 2 for support settings.
    /// </summary>
    public struct ActivationMessage
    {
        /// <summary>
        /// Message
        /// </summary>
        private string _message;

        /// <summary>
        /// Message
        /// </summary>
        public string Message
        {
            get
            {
                return this._message;
            }
            set
            {
                this._message = value;
            }
        }

        /// <summary>
        /// StepId
        /// </summary>
        private int _stepId;

        /// <summary>
        /// StepId
        /// </summary>
        public int StepId
        {
            get
            {
                return this._stepId;
            }
            set
            {
                this._stepId = value;
            }
        }

        /// <summary>
        /// Constructor for ActivationMessage.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="stepId">Step id.</param>
        public ActivationMessage(string message, int stepId)
        {
            this._message = message;
            this._stepId = stepId;
        }
    }
}
