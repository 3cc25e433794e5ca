namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// A native result code: negative is a failure.
    /// </summary>
    internal readonly struct HRESULT
    {
        internal static readonly HRESULT S_OK = 0;
        private readonly int _value;

        private HRESULT(int value) => _value = value;

        internal bool Failed => _value < 0;

        public static implicit operator HRESULT(int value) => new HRESULT(value);
        public static implicit operator int(HRESULT hr) => hr._value;
    }
}
