using System;

namespace Priralin.PumpController
{
    /// <summary>
    /// Thrown when a default pump setting cannot be written during initialisation.
    /// </summary>
    public class PumpIOException : Exception
    {
    }
}
