/*
 * Internal marker attribute, hidden from editor IntelliSense and itself tagged Embedded.
 */
using System.ComponentModel;

namespace Microsoft.CodeAnalysis;

[EditorBrowsable(EditorBrowsableState.Never)]
[Embedded]
internal sealed class EmbeddedAttribute : Attribute
{
}
