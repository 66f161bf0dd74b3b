namespace AssemblyCSharp
{
	/// <summary>
	/// The share texts and FeedbackEmailTitle are composite format strings whose {0} takes one
	/// argument, so any literal brace added must be doubled. For example, formatting
	/// FeedbackEmailTitle with version "1.2" yields "Soccer Dribbler 1.2 Android Feedback".
	/// </summary>
	public static class DribblerConstants
	{
		/// <summary>
		/// The subject which will appear when sharing. Should not be personalized, so other people know what the text is about.
		/// </summary>
		public const string ShareSubject = "Check out Soccer Dribbler!";

		/// <summary>
		/// The link to the app's page on its website.
		/// </summary>
		private const string Link = "studio.example/apps/SoccerDribbler";

		/// <summary>
		/// The format for the message to be shared when sharing the score text.
		/// The first argument is the current score in total.
		/// </summary>
		public const string ShareScoreText = "Hey! Check out Soccer Dribbler: Bet you can't out-dribble my total score of {0}! @ExampleHandle " + Link;

		/// <summary>
		/// The format for the message to be shared when sharing the high score text.
		/// The first argument is the highest score in total.
		/// </summary>
		public const string ShareHighScoreText = "Hey! Check out Soccer Dribbler: Bet you can't out-dribble my highscore of {0}! @ExampleHandle " + Link;

		/// <summary>
		/// The platform that is used in messages and emails.
		/// </summary>
		private const string PlatformString = "Android";

		/// <summary>
		/// The title to be inserted into the mail, with the first argument being the version number.
		/// </summary>
		public const string FeedbackEmailTitle = "Soccer Dribbler " + "{0} " + PlatformString + " Feedback";
	}
}
