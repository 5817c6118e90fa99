/*
 * Declares an empty marker attribute for types; it carries no data.
 */
using System;

namespace Garmerio.Core.Models.Attributes
{
    public class DoNotSync : Attribute
    {
    }
}
