/*
 * Typed Clone contract: Clone returns T, hiding the object-returning ICloneable.Clone.
 */
using System;

public interface ICloneable<T> : ICloneable where T : ICloneable<T>
{
    new T Clone();
}
