/*
 * Returns the value of the identity's single NameIdentifier claim and throws
 * InvalidOperationException when the identity is not a ClaimsIdentity or has no such claim.
 */
using System;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;

namespace FendaVia.Em2s.TimeSeries
{
	internal static class ClaimExtensions
	{
		internal static String GetLogin( this IIdentity identity )
		{
			ValidationHelper.IsNotNull(identity, nameof(identity));

			if ( identity is not ClaimsIdentity claimsIdentity )
				throw new InvalidOperationException(Em2sTimeSeriesResources.NotClaimsIdentityUser) ;

			// SingleOrDefault throws when two NameIdentifier claims are present, so duplicate
			// claims fail instead of one being picked.
			var claim = claimsIdentity.Claims.SingleOrDefault(c => c.Type == ClaimTypes.NameIdentifier) ;

			if ( claim == null )
				throw new InvalidOperationException(StringHelper.FormatCurrentUICulture(Em2sTimeSeriesResources.NoNameIdentifierClaim, ClaimTypes.NameIdentifier)) ;

			return claim.Value ;
		}
	}
}
