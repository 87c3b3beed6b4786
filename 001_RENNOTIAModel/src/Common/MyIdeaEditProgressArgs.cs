namespace RENNOTIA.Model.Common
{
}
