using System;
using System.Collections.Generic;

/// <summary>
/// Заглушка для платформ и стадий разработки, где не доступен YandexAppMetrica
/// </summary>
public class YandexAppMetricaDummy: BaseYandexAppMetrica
{
    /// <summary>
    /// Активация отправки статистики
    /// </summary>
	public override void ActivateWithConfiguration(YandexAppMetricaConfig config)
    {
    }

    /// <summary>
    /// Возобновление сессии
    /// </summary>
    public override void ResumeSession()
    {
    }

    /// <summary>
    /// Пауза сессии
    /// </summary>
    public override void PauseSession()
    {
    }

    /// <summary>
    /// Отправка события с именем
    /// </summary>
	public override void ReportEvent(string message)
    {
    }

    /// <summary>
    /// Отправка события с именем и необходимыми полями
    /// </summary>
    public override void ReportEvent(string message, Dictionary<string, object> parameters)
    {
    }

    /// <summary>
    /// Отправка ошибки
    /// </summary>
	public override void ReportError(string condition, string stackTrace)
    {
    }

    /// <summary>
    /// Включение и выключение отслеживания местоположения
    /// </summary>
    public override void SetLocationTracking(bool enabled)
    {
    }

    /// <summary>
    /// Необходимо включить LocationTracking, иначе вызов не имеет смысла.
    /// Устанавливает местоположение для отправки статистики.
    /// </summary>
    public override void SetLocation(Nullable<YandexAppMetricaConfig.Coordinates> coordinates)
    {
    }

    /// <summary>
    /// No library is present, so the version is null; code that shows or compares it must handle
    /// null.
    /// </summary>
    public override string LibraryVersion { get { return null; } }

    /// <summary>
    /// Zero means no library API level is available.
    /// </summary>
    public override int LibraryApiLevel { get { return 0; } }

    /// <summary>
    /// Like every override in this stub, this discards its argument and sends nothing.
    /// RequestAppMetricaDeviceID never invokes its callback, so a caller waiting on it never
    /// resumes.
    /// </summary>
    public override void SetUserProfileID(string userProfileID)
    {
    }

    /// <summary>
    /// Отправка профиля пользователя
    /// Подробнее в https://tech.yandex.ru/metrica-mobile-sdk/doc/mobile-sdk-dg/concepts/android-session_user-profile-docpage/
    /// </summary>
    public override void ReportUserProfile(YandexAppMetricaUserProfile userProfile)
    {
    }

    /// <summary>
    /// Отправка платежа в метрику.
    /// </summary>
    public override void ReportRevenue(YandexAppMetricaRevenue revenue)
    {
    }

    /// <param name="enabled">Устанавливает, нужно ли отправлять в Яндекс.Метрику события
    /// о ходе сессии и показываются ли уведомления о работе SDK.
    /// </param>
    public override void SetStatisticsSending(bool enabled)
    {
    }

    /// <summary>
    /// Отправить все события из буффера
    /// </summary>
    public override void SendEventsBuffer()
    {
    }

    /// <param name="action">Возвращает YandexAppMetricaDeviceID или же null, если по каким-то причинам идентификатор не доступен</param>
    public override void RequestAppMetricaDeviceID(Action<string, YandexAppMetricaRequestDeviceIDError?> action)
    {
    }
}
