// Stands in for Easy Save 2's ES2InvalidDataException: raised when stored data cannot be read as asked.
using System;

public class ES2InvalidDataException : Exception {
	internal ES2InvalidDataException(string message) : base(message){}
}
