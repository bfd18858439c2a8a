/*
 * Acts as one key of an on-screen keypad. The object's name picks the action: a digit key appends
 * that digit to the text mesh, up to eight characters, and the "b" key deletes the last character.
 * While the key is held, its renderer is hidden and its audio plays. Every frame the edited mesh
 * is exposed through the static textToSend.
 */
using UnityEngine;
using System.Collections.Generic;

public class EditText : MonoBehaviour
{		
		public static TextMesh textToSend;
		public TextMesh textToEdit;
		private string btnName;
		/// <summary>
		/// A digit is appended only while the length is below 8, so these keys never make the text
		/// longer than 8 characters.
		/// </summary>
		int charactersLimit = 8;
		private static Dictionary<string, int> bx;

		// Use this for initialization
		void Start ()
		{
				textToEdit.text = string.Empty;
				// The name is matched against the switch cases in OnMouseDown, so key objects need
				// the names "0" to "9" or "b".
				btnName = transform.name;

		}
	
		// Update is called once per frame
		void Update ()
		{
				// With several EditText instances, the static ends up holding the mesh of
				// whichever instance updated last in the frame.
				textToSend = textToEdit;

		}

		void OnMouseDown ()
		{
				audio.Play ();
				// Hidden while pressed as visual feedback; OnMouseUp turns it back on.
				transform.renderer.enabled = false;
				switch (btnName) {
				case "1":
						print ("btn 1");
						if (textToEdit.text.Length < charactersLimit) {
								textToEdit.text = textToEdit.text + "1";
						}
						break;
						
				case "2":
						print ("btn 2");
						if (textToEdit.text.Length < charactersLimit) {
								textToEdit.text = textToEdit.text + "2";
						}
						break;
						
				case "3":
						print ("btn 3");
						if (textToEdit.text.Length < charactersLimit) {
								textToEdit.text = textToEdit.text + "3";
						}
						break;

				case "4":
						print ("btn 4");
						if (textToEdit.text.Length < charactersLimit) {
								textToEdit.text = textToEdit.text + "4";
						}
						break;
						
				case "5":
						print ("btn 5");
						if (textToEdit.text.Length < charactersLimit) {
								textToEdit.text = textToEdit.text + "5";
						}
						break;
						
				case "6":
						print ("btn 6");
						if (textToEdit.text.Length < charactersLimit) {
								textToEdit.text = textToEdit.text + "6";
						}
						break;
						
				case "7":
						print ("btn 7");
						if (textToEdit.text.Length < charactersLimit) {
								textToEdit.text = textToEdit.text + "7";
						}
						break;

				case "8":
						print ("btn 8");
						if (textToEdit.text.Length < charactersLimit) {
								textToEdit.text = textToEdit.text + "8";
						}
						break;

				case "9":
						print ("btn 9");
						if (textToEdit.text.Length < charactersLimit) {
								textToEdit.text = textToEdit.text + "9";
						}
						break;

				case "0":
						print ("btn 0");
						if (textToEdit.text.Length < charactersLimit) {
								textToEdit.text = textToEdit.text + "0";
						}
						break;

				case "b":

						// The empty check keeps Substring from getting a length of -1. For
						// example, "123" becomes "12".
						if (!string.IsNullOrEmpty (textToEdit.text)) {
								string s = textToEdit.text;
								textToEdit.text = s.Substring (0, s.Length - 1);
						} else {
								print ("btn back : string empty or null");
						}

						break;
						
				default:
						
						// Any other object name leaves the text unchanged.
						print ("?????");
						break;
						
				}
				
		}

		void OnMouseUp ()
		{
				transform.renderer.enabled = true;
		}
}
