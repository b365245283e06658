/// <summary>
/// One journal hint: its id and its text in one language.
/// </summary>
public class JournalEntry
{
	private int _id;
	private string _text;

	public JournalEntry(int pId, string pText)
	{
		_id = pId;
		_text = pText;
	}

	public int Id
	{
		get {return _id;}
	}

	public string Text
	{
		get {return _text;}
	}
}
