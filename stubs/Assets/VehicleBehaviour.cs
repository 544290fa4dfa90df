// Replaces the VehicleBehaviour asset: the game imports its namespace and calls nothing in it.
namespace VehicleBehaviour
{
}
