using RENNOTIA.Model;

namespace Melrorix.StartUp.Interfaces
{
}
