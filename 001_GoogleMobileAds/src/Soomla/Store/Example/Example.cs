/*
 * Calls ExampleWindow.OpenWindow once when this component starts.
 */
using UnityEngine;

namespace Soomla.Store.Example 
{
    public class Example : MonoBehaviour 
    {
        void Start () 
        {
            ExampleWindow.OpenWindow();
        }
    }
}
