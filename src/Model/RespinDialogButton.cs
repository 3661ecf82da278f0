namespace Ace.Announcements.Model
{
	using System;

	/// <summary>
	/// Represents Dialog Button
	/// </summary>
	public class RespinDialogButton
	{
		/// <summary>
		/// Dialog button text
		/// </summary>
		private string text;

		/// <summary>
		/// Dialog Button callback
		/// </summary>
		private Action buttonTappedCallback;

		/// <summary>
		/// Dialog button type
		/// </summary>
		private string type;

		/// <summary>
		/// Represents Dialog button text
		/// </summary>
		public string Text
		{
			get
			{
				return this.text;
			}

			set
			{
				this.text = value;
			}
		}

		/// <summary>
		/// Represents Dialog Button callback
		/// </summary>
		public Action ButtonTappedCallback
		{
			get
			{
				// May be null when no callback is set; invoking it then needs a null check.
				return this.buttonTappedCallback;
			}

			set
			{
				this.buttonTappedCallback = value;
			}
		}

		/// <summary>
		/// Represents Dialog button type
		/// </summary>
		public string Type
		{
			get
			{
				// Free-form string; matched as text wherever the button type is read.
				return this.type;
			}

			set
			{
				this.type = value;
			}
		}
	}
}
