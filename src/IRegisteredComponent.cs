using System;

/// <summary>
/// Implementers return the type their RPC methods are registered under.
/// </summary>
public interface IRegisteredComponent
{
	/// <summary>Should return base class type for RPC registration.</summary>
    Type GetRegisteredComponentBaseClassType();
}
