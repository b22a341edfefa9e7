/*
 * Serializable data: MailChimpInfo holds a list of entries, each an email address string with a
 * Sending flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MailChimp
{
    [Serializable]
    public class MailChimpInfo
    {
        public List<MailChimpInfoEntity> Emails;
    }

    [Serializable]
    public class MailChimpInfoEntity
    {
        public string Email;
        public bool Sending;
    }
}
