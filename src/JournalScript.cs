using System;
using System.Collections.Generic;
using UnityEngine;
using AC;

// This script is meant to control the journal, adding entries depending
// on what the player has already done/seen, and loading/saving entries it
// already has when player loads/saves.
//
// It basically changes the AC journal to show the current language 
// texts if the user uses this functionality.

public class JournalScript : MonoBehaviour
{
	/// <summary>
	/// Optional. When it is unset or has no JournalUpdateScript, entries are still added, but no
	/// icon animation plays.
	/// </summary>
	public GameObject JournalUpdateObject;
	
	/// <summary>
	/// Ids in the order they were added. This order decides page placement and the saved string.
	/// </summary>
	private List<int> entriesAdded;
	/// <summary>
	/// Each language list maps an id to its text. Lookup is by Id, not by list position.
	/// </summary>
	private List<JournalEntry> journalEntriesEN;
	private List<JournalEntry> journalEntriesPT;
	private List<JournalEntry> journalEntriesIT;
	private List<JournalEntry> journalEntriesPL;
	private string currentItems = string.Empty;
	
	/// <summary>
	/// Id of the Adventure Creator menu that holds the two page elements: element 0 is the left
	/// page, element 1 the right.
	/// </summary>
	public int menuID = 15;
	
	
	// Start is called once
	void Start()
	{
		// First, setup all lists
		entriesAdded = new List<int>();
		
		// English version
		journalEntriesEN = new List<JournalEntry>() {
			new JournalEntry(0, "I need to find a canvas and something to draw with."),
			new JournalEntry(1, "Looks like the janitor is keen on Schonberg."),
			new JournalEntry(2, "How can I make the janitor open that window?"),
			new JournalEntry(3, "The sap dries out quickly. I need to be fast using it."),
			new JournalEntry(4, "I think I have everything I need. I need to hurry up.")
		};
		
		// Portuguese version
		journalEntriesPT = new List<JournalEntry>() {
			new JournalEntry(0, "Preciso de encontrar uma tela e algo com que desenhar."),
			new JournalEntry(1, "Parece que o encarregado gosta muito de Schonberg."),
			new JournalEntry(2, "O que posso fazer para que o encarregado abra a janela?"),
			new JournalEntry(3, "A resina seca depressa. Tenho de utiliza-la rapidamente."),
			new JournalEntry(4, "Acho que tenho tudo o que preciso. Tenho que me despachar.")
		};

		// Italian version
		journalEntriesIT = new List<JournalEntry>() {
			new JournalEntry(0, "Ho bisogno di cercare una tela e qualcosa con cui disegnare."),
			new JournalEntry(1, "Mi pare che al custode Schonberg stia molto a cuore."),
			new JournalEntry(2, "Cosa posso fare affinché il custode apra la finestra?"),
			new JournalEntry(3, "La resina secca in fretta. Devo essere veloce ad usarla."),
			new JournalEntry(4, "Ora penso di avere tutto quello di cui ho bisogno. Devo sbrigarmi.")
		};
		
		// Polish version
		journalEntriesPL = new List<JournalEntry>() {
			new JournalEntry(0, "Muszę znaleźć płótno I coś do rysowania."),
			new JournalEntry(1, "Wygląda na to że sprzątacz jest wielbicielem Schonberg."),
			new JournalEntry(2, "Co zrobić żeby sprzątacz otworzył okno?"),
			new JournalEntry(3, "Żywica szybko wysycha. Muszę użyć jej szybko."),
			new JournalEntry(4, "Chyba mam wszystko czego potrzebuję. Muszę się pospieszyć.")
		};
		
		// Save this variable: the journal will show up only when there
		// are entries in it.
		GlobalVariables.SetBooleanValue(12, true);
				
		// Reset the journal
		ResetJournal();
	}
	
	
	// OnApplicationQuit is called when the app closes (during development, when the user stops the execution)
	void OnApplicationQuit()
	{
		// Clears the page texts when the app closes, so entries from one run do not persist into
		// the next.
		ResetJournal();
	}
	
	
	// LoadJournal is used, well, to load the journal.
	// It is meant to be used when player loads the game.
	private void LoadJournal()
	{
		// Defaults to id 0 whenever an item cannot be parsed.
		int curId = 0;
		string str = string.Empty;
		
		// First, reset the journal
		ResetJournal();
		
		// Get current items from global variables
		currentItems = GlobalVariables.GetStringValue(13);
		// An empty saved string still gives the player the first hint, id 0.
		if (currentItems.Length == 0)
		{
			// Load default entry
			AddJournalEntry(0, false);
		}
		else
		{			
			// Split the items, and parse them...
			string[] items = currentItems.Split(char.Parse("|"));
			// Only the first character of each item is read, so each saved id is a single digit.
			// For example, "0|2|3" loads ids 0, 2 and 3.
			foreach (String s in items)
			{
				// Parse current item
				str = s.Substring(0, 1);
				// Try to parse int, if fails, set to default
				if (!int.TryParse(str, out curId))
					curId = 0;
				
				// Add new entry without updating the journal
				AddJournalEntry(curId, false);
			}
		}

		// Update the journal
		UpdateJornalEntries();
	}
	
	
	// ShowMenu: show the journal menu on the screen
	public void ShowMenu()
	{
		// Get the Journal menu
		Menu journalMenu = PlayerMenus.GetMenuWithName("Journal");
		// GetMenuWithName returns null when no menu is named "Journal", so the call is guarded.
		if (journalMenu) journalMenu.TurnOn(false);
	}
	
	// HideMenu: hide the journal menu from the screen
	public void HideMenu()
	{
		// Get the Journal menu
		Menu journalMenu = PlayerMenus.GetMenuWithName("Journal");
		if (journalMenu) journalMenu.TurnOff(false);
	}
	
	
	// -------------------------------------------------------------------
	// Local methods
	// -------------------------------------------------------------------
	
	// Reset the journal -> delete all entries
	private void ResetJournal()
	{
		// Get pages from the left and from the right side
		MenuJournal journalLeft = GetMenuJournal(0);
		// Both pages must be found before anything is cleared, so the id list and the UI stay in
		// step.
		MenuJournal journalRight = GetMenuJournal(1);
		
		// They need to exist, otherwise, return
		if ((journalLeft == null) || (journalRight == null))
			return;
			
		// Clear all entries
		entriesAdded.Clear();
		
		// Erase all pages
		EraseJournal(journalLeft, journalRight);
	}
	
	
	// EraseJournal: Get a MenuJournal to erase
	private void EraseJournal(MenuJournal journalLeft, MenuJournal journalRight)
	{
		// Empty the UI
		journalLeft.uiText.text = string.Empty;
		// Both the UI text and the page's stored text are cleared, because the stored text is what
		// AddJournalEntryPage appends to.
		JournalPage journalPage = null;
		
		// Empty the first left page
		journalPage = journalLeft.pages[0];
		// Only page 0 of each element is used; both pages keep all their entries on that single
		// page.
		if (journalPage != null)
			journalPage.text = string.Empty;
		
		// Empty the right UI
		journalRight.uiText.text = string.Empty;
		
		// Empty the second (right) page.
		journalPage = journalRight.pages[0];
		if (journalPage != null)
			journalPage.text = string.Empty;
	}
	
	
	// GetMenuPage: Returns a Journal element from the journal menu
	private MenuJournal GetMenuJournal(int elementID)
	{
		// First, parse all menus
		foreach (Menu menu in PlayerMenus.GetMenus())
		{
			// And get the journal we're interested on
			if (menu.id == menuID)
			{				
				// Returns the first element in the menu with the matching ID that is also a
				// MenuJournal; elements of other types with that ID are skipped.
				foreach (MenuElement jEl in menu.elements)
				{
					if ((jEl.ID == elementID) && (jEl is MenuJournal))
					{
						return (MenuJournal) jEl;
					}
				}
			}
		}
		
		// If we've got here, no journal mathing the id. Return null
		return null;
	}
	
	
	// GetJournalEntry: Returns the JournalEntry that matches the id received as parameter
	private JournalEntry GetJournalEntry(int id)
	{
		// Get the current language
		int language = Options.GetLanguage();
		// Language indices 2, 3 and 4 select Portuguese, Italian and Polish. Any other index falls
		// back to English.
		List<JournalEntry> journalEntriesList = null;
		// Based on the language, change the writing
		if (language == 2)
		{
			journalEntriesList = journalEntriesPT;
		}
		else if (language == 3)
		{
			journalEntriesList = journalEntriesIT;
		}
		else if (language == 4)
		{
			journalEntriesList = journalEntriesPL;
		}
		else
		{
			journalEntriesList = journalEntriesEN;
		}
		
		// Now, parse the list and find the right entry
		foreach (JournalEntry je in journalEntriesList)
		{
			// Returns null for an id with no entry in the chosen list.
			if (id == je.Id)
				return je;
		}
		
		// Return null if entry wasn't found
		return null;
	}


	// -------------------------------------------------------------------
	// Public methods
	// -------------------------------------------------------------------
	
	// AddJournalEntry: Guess what it does...
	// It is meant to be called when player advances on the game.
	public void AddJournalEntry(int id)
	{
		// First, check if entry already exists...
		if (entriesAdded.Exists(delegate(int x)
		{
			// Duplicate ids are ignored, so each hint appears once and the icon flashes only for
			// new entries.
			return x == id;
		}))	return;

		// Appends and redraws immediately; the two-argument overload skips the duplicate check.
		AddJournalEntry(id, true);

		if (JournalUpdateObject == null)
			return;

		// The component is looked up on every call, so the object can be reassigned at runtime.
		JournalUpdateScript journalUpdate = JournalUpdateObject.GetComponent<JournalUpdateScript>();
		if (journalUpdate == null)
			return;
		
		journalUpdate.PlayJournalEntryAddedAnimation();
	}
	
	// AddJournalEntry With "doUpdate" parameter. 
	// This one is bot meant to be called directly, instead, call AddJournalEntry(id) that manages this.
	public void AddJournalEntry(int id, bool doUpdate)
	{
		// Add the entry to the list of entries
		entriesAdded.Add(id);
		
		// Update journal entries
		if (doUpdate)
			UpdateJornalEntries();
	}
	
	
	// AddJournalEntryPage: Add a journal entry to the journal
	private int AddJournalEntryPage(MenuJournal journal, int id, string entry, int res)
	{
		// First element
		string before = string.Empty;
		// The return value is res unchanged if the text fit or the page was missing, and res + 1
		// if it overflowed.
		JournalPage firstPage = null;
		
		// Parse it only if it exists
		if (journal)
		{
			// Get the first page of the journal
			firstPage = journal.pages[0];
			if (firstPage != null)
			{
				// Add new entry to the end of the first page
				before = firstPage.text;
				// Two line breaks separate entries on the page.
				firstPage.text += entry + "\n\n";
				journal.uiText.text = firstPage.text;
				
				// If the height is bigger than we'd like...
				// We can't simply resize it, so, we remove the last clue and increment the res var
				if (journal.uiText.preferredHeight > journal.GetRectTransform(0).rect.height)
				{
					// Reverting here keeps the page's stored text equal to what is displayed, so
					// the next entry is measured against the real content.
					firstPage.text = before;
					journal.uiText.text = before;
					res = res + 1;
				}
			}
		}
		
		// The caller treats 0 as room left on the left page, 1 as left page full, and 2 as both
		// pages full.
		return res;
	}
	
	// UpdateJornalEntries: update the ui with current journal entries
	public void UpdateJornalEntries()
	{
		// Get the leftMost and rightMost journal elements
		MenuJournal journalLeftPage = GetMenuJournal(0);
		// Redraws from entriesAdded each time, so changing the language and calling this rewrites
		// every entry in the new language.
		MenuJournal journalRightPage = GetMenuJournal(1);
		
		// They need to exist, otherwise, return
		if ((journalLeftPage == null) || (journalRightPage == null))
			return;
			
		// Set up auxiliary var
		int res = 0;
		// res carries overflow state across entries. Once an entry overflows the left page, later
		// entries go straight to the right page.
		JournalEntry jEntry = null;
		
		// Empty the current items
		currentItems = string.Empty;
		
		// Erase all pages
		EraseJournal(journalLeftPage, journalRightPage);
		
		// Now, parse the entries and add pages, until they all fit the pages
		for (int i = 0; i < entriesAdded.Count; i++)
		{
			// Append item to current items
			currentItems += entriesAdded[i];
			// Builds the saved form, for example ids 0, 2 and 3 become "0|2|3|" before the
			// trailing separator is trimmed.
			currentItems += "|";
			
			// Get a journal entry
			jEntry = GetJournalEntry(entriesAdded[i]);
			
			// Add it to the first page.
			if (res == 0)
			{
				// First, try to add it to left
				res = AddJournalEntryPage(journalLeftPage, jEntry.Id, jEntry.Text, res);
					
				// If res is 1, try to add it to the right page
				if (res > 0)
					res = AddJournalEntryPage(journalRightPage, jEntry.Id, jEntry.Text, res);
			}
			else if (res == 1)
			{
				// The left page is full, try to add it to the right
				res = AddJournalEntryPage(journalRightPage, jEntry.Id, jEntry.Text, res);
			}
			else if (res == 2)
			{
				// Not supported at the moment. The journal doesn't fit the entire screen so we refuse adding new entries.
				return;
			}
		}
		
		// Update the current items var
		if (currentItems.Length > 0)
			currentItems = currentItems.Substring(0, (currentItems.Length - 1));
			
		// Update global variable
		GlobalVariables.SetStringValue(13, currentItems);
	}
}
