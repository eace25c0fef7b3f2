// ReSharper disable once CheckNamespace
namespace Garvifen.Lj {
    /// <summary>
    /// Standard event signature: sender and the argument set being checked.
    /// </summary>
    public delegate void KioskArgumentsValidatorHandler(object sender, KioskArgumentsValidatorArgs e);
}
