/*
 * Exception carrying an API error message and an optional inner cause.
 */
using System;

[Serializable]
public class ApiException : Exception
{
    public ApiException(string message = "", Exception inner = null)
    : base (message, inner)
    {
    }
}
