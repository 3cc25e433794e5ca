// Stand-in for the host framework's progress reporting (TwinCAT.Core.IProgressProvider, NullProgress).
using System;

namespace TwinCAT.Core
{
    public interface IProgressProvider
    {
        /// <summary>0 to 100.</summary>
        double ProgressPercentage { get; set; }
        string Status { get; set; }
        /// <summary>A child whose 0-100 covers the next <paramref name="share"/> percent of this provider.</summary>
        IProgressProvider GetSubProgress(int share);
    }

    /// <summary>Progress that goes nowhere.</summary>
    public class NullProgress : IProgressProvider
    {
        public double ProgressPercentage { get => 0; set { } }
        public string Status { get => null; set { } }
        public IProgressProvider GetSubProgress(int share) => this;
    }

    /// <summary>Maps its own 0-100 onto [start, start + share] of the parent, where start is the parent's progress when it was made.</summary>
    public class SubProgress : IProgressProvider
    {
        private readonly IProgressProvider _parent;
        private readonly double _start, _share;
        private double _value;

        public SubProgress(IProgressProvider parent, int share)
        {
            _parent = parent ?? throw new ArgumentNullException(nameof(parent));
            _start = Math.Clamp(parent.ProgressPercentage, 0, 100);
            _share = Math.Clamp(share, 0, 100 - _start);
        }

        public double ProgressPercentage
        {
            get => _value;
            set
            {
                _value = Math.Clamp(value, 0, 100);
                _parent.ProgressPercentage = _start + _share * _value / 100;
            }
        }

        public string Status { get => _parent.Status; set => _parent.Status = value; }

        public IProgressProvider GetSubProgress(int share) => new SubProgress(this, share);
    }
}
