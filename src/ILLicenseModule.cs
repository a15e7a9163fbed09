internal partial class ILLicenseModule
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ILLicenseModule()
	{
		// If the bootstrap throws, Register is never reached, so the previous module stays
		// registered.
		Initialize();
		Register(this);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void Initialize()
	{
		Licensing2.HostBootstrap.Run();
	}

	/// <summary>
	/// Written only through Register, so it holds the last module passed there and stays null
	/// before any call.
	/// </summary>
	private static ILLicenseModule registered;

	/// <summary>
	/// Keeps the started module; a later module replaces it.
	/// </summary>
	internal static void Register(ILLicenseModule module)
	{
		registered = module;
	}

	/// <summary>
	/// Constant result; no state is consulted.
	/// </summary>
	internal static bool IsEnabled()
	{
		return true;
	}

	internal static bool IsDisabled()
	{
		return false;
	}
}
