/*
 * Declares an empty model class with no members or serialization attributes.
 */
using System.ComponentModel.DataAnnotations;

using ProtoBuf;


namespace Model
{
    public class ClientSpanShotEntity
    {
    }
}
