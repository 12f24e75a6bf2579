/*
 * Part of a sealed class holding a public error message plus private text, timestamp and counter
 * fields; only the message is initialized here.
 */
using System;

namespace SelleZaDll.Apex.SelleZa.Dll
{
        public sealed partial class clsClientScripNetPosition : ApexClass
        {
        	public string ClientScripNetPositionErrorMessage;
        	private string textOne;
        	private string textTwo;
        	private string textThree;
        	private System.DateTime timestamp;
        	private string textFour;
        	private string textFive;
        	private int counter;
        	
        	public clsClientScripNetPosition()
          {
        		// Starts as an empty string rather than null.
        		ClientScripNetPositionErrorMessage = string.Empty;
        	}
        	
        }
}
