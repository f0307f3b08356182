using System.Runtime.CompilerServices;
#pragma warning disable 1591

namespace AlsaZo
{
#pragma warning restore CS1591
}
