/*
 * API status codes: Success is 0, and errors count up from 100.
 */
namespace Kayac.Lobi.SDK
{
public enum APIStatusCode
{
	Success     = 0,
	NetworkError = 100,
	ResponseError,
	FatalError,
}

}
