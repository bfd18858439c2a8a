/*
 * Fetches one TestObject11 record from Parse by a fixed object id, then prints its foo11 field and
 * object id when the fetch completes.
 */
using UnityEngine;
using Parse;

public class ParseDemo : MonoBehaviour
{
	private ParseObject mtestObject;

	// Use this for initialization
	void Start ()
	{
	}

	private void getData()
	{
		print("in");
		var query = ParseObject.GetQuery("TestObject11");
		query.GetAsync("MDO5mxdJLV").ContinueWith(t => {
			ParseObject obj = t.Result;
			// Access data.
			var id = obj.Get<string>("foo11");
			print("id ===== " + id + "    obj id = " + obj.ObjectId);
		});
	}
}
