using System;

namespace Interfaces
{
    /// <summary>
    /// The running application's shared state: ScreenTouched tells when the customer touches
    /// the screen.
    /// </summary>
    public class ApplicationContext
    {
        public event EventHandler ScreenTouched;
    }
}
