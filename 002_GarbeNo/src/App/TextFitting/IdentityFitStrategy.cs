/*
 * Adds nothing to FitStrategyBase; all of its behavior is inherited.
 */
namespace App.TextFitting
{
	internal sealed class IdentityFitStrategy : FitStrategyBase
	{
	}
}
