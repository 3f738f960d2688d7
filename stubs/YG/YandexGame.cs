/*
 * Stand-in for the Yandex Games SDK (namespace YG). The scripts only write `using YG;` and call
 * nothing from it, so the namespace holds one empty class.
 */
namespace YG
{
	public class YandexGame { }
}
