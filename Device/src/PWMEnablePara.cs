namespace Bravevia.MotionControl
{
    /// <summary>
    /// This carries the PwmEnable arguments and result between threads.
    /// </summary>
    class PWMEnablePara
    {
        public PWMEnable Config { get; set; }

        public bool Result { get; set; }
    }
}
