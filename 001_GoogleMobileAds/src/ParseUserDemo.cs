/*
 * Writes sample data to Parse. One method saves a TestObject1 record with three string fields, and
 * the other signs up a fixed user. Neither method waits for its returned task.
 */
using UnityEngine;
using System.Threading.Tasks;
using Parse;

public class ParseUserDemo : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}

	private void createParseObject()
	{
		ParseObject testObject = new ParseObject("TestObject1");
		testObject["foo11"] = "bar11";
		testObject["foo22"] = "bar22";
		testObject["pObjectId"] = "asdf";
		
		Task saveTask = testObject.SaveAsync();
	}

	private void createParseUser()
	{
		var signUpUser = new ParseUser()
		{
			Username = "user_007",
			Password = "pass_007"
		};
		
		Task signUpTask = signUpUser.SignUpAsync();
	}
}
