/*
 * Declares an empty internal class in the Data namespace, with no members or behavior.
 */
using System.Runtime.CompilerServices;

namespace AlvaTro.Windows.Stock.Data
{
    internal class NamespaceDoc
    {
    }
}
