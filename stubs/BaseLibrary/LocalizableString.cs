// A stand-in for the base library's LocalizableString, which can't be had.
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using System.Resources;

namespace FendaVia.Em2s;

/// <summary>
/// A string read from a strongly typed resource class, in whatever culture is asked for.
/// </summary>
public sealed class LocalizableString
{
	private readonly ResourceManager resourceManager;
	private readonly string resourceName;

	private LocalizableString(ResourceManager resourceManager, string resourceName)
	{
		this.resourceManager = resourceManager;
		this.resourceName = resourceName;
	}

	/// <summary>
	/// Creates the string from a resource property, such as <c>() => Resources.Name</c>; the
	/// property's class must have a static ResourceManager property.
	/// </summary>
	public static LocalizableString FromResource(Expression<Func<string>> resource)
	{
		ValidationHelper.IsNotNull(resource, nameof(resource));

		if (resource.Body is not MemberExpression { Member: PropertyInfo property })
			throw new ArgumentException("The expression must read a resource property.", nameof(resource));

		var resourceManager = property.DeclaringType!
			.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?
			.GetValue(null) as ResourceManager
			?? throw new ArgumentException("The resource class has no resource manager.", nameof(resource));

		return new LocalizableString(resourceManager, property.Name);
	}

	/// <summary>
	/// Gets the value in the given culture.
	/// </summary>
	public string GetValue(CultureInfo culture)
	{
		ValidationHelper.IsNotNull(culture, nameof(culture));

		return this.resourceManager.GetString(this.resourceName, culture)!;
	}
}
