using ProtoBuf;

namespace zenrelin
{
}
