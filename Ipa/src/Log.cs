/*
 * Declares a callback taking an action, an attribute name and its value.
 */
namespace Ipa {
	public delegate void ExecuteCommAction(string action, string attrName, string attrValue);
	
}
