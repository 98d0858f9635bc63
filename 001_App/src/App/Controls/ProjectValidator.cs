using Downloader;

namespace App.Controls
{
	/// <summary>
	/// Tells whether a session can be shown and its project registered under it.
	/// </summary>
	internal static class ProjectValidator
	{
		/// <summary>
		/// A session is valid when there is one and it names the application and the owner of
		/// its licence details.
		/// </summary>
		/// <param name="session">The session, or null.</param>
		/// <returns>true when the session is valid.</returns>
		internal static bool Validate(ProjectDocument session)
		{
			return session != null
				&& session.GetApplication() != null
				&& session.GetDetails() != null
				&& session.GetDetails().GetOwner() != null;
		}
	}
}
