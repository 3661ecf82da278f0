namespace Ace.Announcements.Model
{
	/// <summary>
	/// Represents Dialog's result
	/// </summary>
	public class RespinDialogResult
	{
		/// <summary>
		/// Dialog selected button type
		/// </summary>
		private string type;

		/// <summary>
		/// Dialog selected button index
		/// </summary>
		private int buttonIndex;

		/// <summary>
		/// Dialog selected button text
		/// </summary>
		private string text;

		/// <summary>
		/// Represents Dialog selected button type
		/// </summary>
		public string Type
		{
			get
			{
				return this.type;
			}

			set
			{
				this.type = value;
			}
		}

		/// <summary>
		/// Gets or sets dialog's selected button index
		/// </summary>
		public int ButtonIndex
		{
			get
			{
				// Plain int, so 0 is both the first button and the unset default.
				return this.buttonIndex;
			}

			set
			{
				this.buttonIndex = value;
			}
		}

		/// <summary>
		/// Gets or sets Dialog selected button text.
		/// </summary>
		public string Text
		{
			get
			{
				// Copied text of the selected button; null when never set.
				return this.text;
			}

			set
			{
				this.text = value;
			}
		}
	}
}
