/*
 * Request entity class, with no members declared.
 */
namespace Melteria.RequestsPortal.Requests;

public class RequestEntity
{
}
