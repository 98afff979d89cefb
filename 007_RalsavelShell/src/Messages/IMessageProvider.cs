/*
 * Contract for objects that expose a timestamp and a text message.
 */
using System;
using Ralsavel.Shared;

namespace Ralsavel.Shell.Messages
{
    public interface IMessageProvider
    {
        DateTime DateTime { get; }

        string GetMessage();
    }
}
