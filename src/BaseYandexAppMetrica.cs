/*
 * Declares each analytics call the game can make as an abstract member: session resume and pause,
 * events with or without parameters, errors, location, user profile, revenue, statistics sending
 * and device ID requests. Callers reach an implementation through the static Instance property of
 * the analytics entry class, which creates it on first use and returns that same object
 * afterwards.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The analytics calls the game makes; each platform's AppMetrica implements them.
/// </summary>
public abstract class BaseYandexAppMetrica
{
    public abstract void ActivateWithConfiguration(YandexAppMetricaConfig config);
    public abstract void ResumeSession();
    public abstract void PauseSession();
    public abstract void ReportEvent(string message);
    public abstract void ReportEvent(string message, Dictionary<string, object> parameters);
    public abstract void ReportError(string condition, string stackTrace);
    public abstract void SetLocationTracking(bool enabled);
    public abstract void SetLocation(Nullable<YandexAppMetricaConfig.Coordinates> coordinates);
    public abstract string LibraryVersion { get; }
    public abstract int LibraryApiLevel { get; }
    public abstract void SetUserProfileID(string userProfileID);
    public abstract void ReportUserProfile(YandexAppMetricaUserProfile userProfile);
    public abstract void ReportRevenue(YandexAppMetricaRevenue revenue);
    public abstract void SetStatisticsSending(bool enabled);
    public abstract void SendEventsBuffer();
    /// <summary>
    /// The callback receives the device ID and a nullable error value.
    /// </summary>
    public abstract void RequestAppMetricaDeviceID(Action<string, YandexAppMetricaRequestDeviceIDError?> action);
}
