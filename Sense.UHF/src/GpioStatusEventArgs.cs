/*
 * Event data that carries one GPI pin state to GpioStatus subscribers.
 */
using System;

namespace Sense.UHF
{
    public class GpioStatusEventArgs : EventArgs
    {
        public GpioStatusEventArgs(Gpio_Pin pin)
        {
            Gpio_Pin = pin;
        }

        public Gpio_Pin Gpio_Pin { get; }
    }
}
