/*
 * Checks records before use and clamps them into shape. Each record type has a companion class of
 * the same name in PTExt with three methods. IsValidity reports whether every checked field is
 * within its limit and stops at the first one that is not. MakeValidity edits the record in place,
 * cutting strings and clamping numbers to the nearest bound. CanUpdate accepts any pair of old and
 * new records. String limits count bytes as encoded by Encoding.Default, not characters, and
 * number limits are inclusive. The classes hold no state, so one instance can check any number of
 * records in any order.
 */
using System;
using System.Text;
using PTBuf;

using UnityEngine;

namespace PTExt
{
	/// <summary>
	/// Checks the login record: platform, channel, account name, password, key, value and device id
	/// strings, each against its own byte limit.
	/// </summary>
	public class CAccountVerify
	{
		public CAccountVerify ()
		{
		}

		/// <summary>
		/// Returns false as soon as one string is over its limit, so later fields are not examined.
		/// Every string field is passed straight to GetBytes, so each must be non-null or the call
		/// throws instead of returning.
		/// </summary>
		public bool IsValidity (PTBuf.CAccountVerify ptBuf)
		{
			// One buffer is reused for every field; it only ever holds the encoded bytes of the
			// field being checked.
			Byte[] buf = null;

			// 平台名称，最大长度不超过64
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.PlatformName);
			// The comparison is on encoded length. If each character takes two bytes, 33
			// characters make 66 bytes and fail this 64-byte check.
			if (buf.Length > 64) {
				return false;
			}

			// 渠道名称，最大长度不超过64
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.ChannelName);
			if (buf.Length > 64) {
				return false;
			}

			// 账号名称，最大长度不超过64
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.AccountName);
			if (buf.Length > 64) {
				return false;
			}

			// 账号密码，最大长度不超过32
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.AccountPwd);
			if (buf.Length > 32) {
				return false;
			}

			// 账号唯一键值，最大长度不超过64
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.AccountKey);
			if (buf.Length > 64) {
				return false;
			}

			// 账号唯一身份验证码，最大长度不超过32
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.AccountVal);
			if (buf.Length > 32) {
				return false;
			}

			// 设备唯一ID，最大长度不超过128
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.DeviceID);
			if (buf.Length > 128) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Uses the same limits as IsValidity, but shortens each field that is too long instead of
		/// rejecting the record. It always returns true, so the result says nothing about whether
		/// anything changed.
		/// </summary>
		public bool MakeValidity(PTBuf.CAccountVerify ptBuf)
		{
			Byte [] buf = null;

			// 平台名称，最大长度不超过64
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.PlatformName);
			if (buf.Length > 64) {
				// Keeps only the first 64 encoded bytes and decodes them back; for example, a
				// 70-byte name becomes the string decoded from bytes 0 to 63.
				ptBuf.PlatformName = System.Text.Encoding.Default.GetString(buf, 0, 64);
			}
			
			// 渠道名称，最大长度不超过64
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.ChannelName);
			if (buf.Length > 64) {
				ptBuf.ChannelName = System.Text.Encoding.Default.GetString(buf, 0, 64);
			}
			
			// 账号名称，最大长度不超过64
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.AccountName);
			if (buf.Length > 64) {
				ptBuf.AccountName = System.Text.Encoding.Default.GetString(buf, 0, 64);
			}
			
			// 账号密码，最大长度不超过32
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.AccountPwd);
			if (buf.Length > 32) {
				ptBuf.AccountPwd = System.Text.Encoding.Default.GetString(buf, 0, 32);
			}
			
			// 账号唯一键值，最大长度不超过64
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.AccountKey);
			if (buf.Length > 64) {
				ptBuf.AccountKey = System.Text.Encoding.Default.GetString(buf, 0, 64);
			}
			
			// 账号唯一身份验证码，最大长度不超过32
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.AccountVal);
			if (buf.Length > 32) {
				ptBuf.AccountVal = System.Text.Encoding.Default.GetString(buf, 0, 32);

			}
			
			// 设备唯一ID，最大长度不超过128
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.DeviceID);
			if (buf.Length > 128) {
				ptBuf.DeviceID = System.Text.Encoding.Default.GetString(buf, 0, 128);
			}
			
			return true;
		}

		/// <summary>
		/// Ignores both arguments and always returns true, so every change from an old record to a
		/// new one is allowed.
		/// </summary>
		public bool CanUpdate(PTBuf.CAccountVerify oldBuf, PTBuf.CAccountVerify newBuf)
		{
			return true;
		}
	}

	/// <summary>
	/// Checks a device record: id and two counters must fit in 0 to 65535, and two time strings may
	/// be at most 19 bytes.
	/// </summary>
	public class CDeviceInfo
	{
		public CDeviceInfo ()
		{
		}

		/// <summary>
		/// Checks the fields in order (id, start time, counts, unlock time) and returns false at
		/// the first value over its bound.
		/// </summary>
		public bool IsValidity (PTBuf.CDeviceInfo ptBuf)
		{
			Byte[] buf = null;

			// 设备编号
			if (ptBuf.DeviceID > 65535) {
				return false;
			}

			// 设备开始时间，最大长度不超过19，格式为"2014-02-16 12:38:59"
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.StartTime);
			// Nineteen bytes is exactly the length of the date-time pattern in the field comment
			// when every character encodes to one byte.
			if (buf.Length > 19) {
				return false;
			}

			// 可视顾客数量
			if (ptBuf.ProductNum > 65535) {
				return false;
			}

			// 已出摊位数量
			if (ptBuf.OutputNum > 65535) {
				return false;
			}
			
			// 设备开锁时间，最大长度不超过19，格式为"2014-02-16 12:38:59"
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.UnlockTime);
			if (buf.Length > 19) {
				return false;
			}

			return true;
		}

		public bool MakeValidity (PTBuf.CDeviceInfo ptBuf)
		{
			Byte[] buf= null;

			// 设备编号
			if (ptBuf.DeviceID > 65535) {
				// Only upper bounds are enforced here; for example, 70000 becomes 65535, and
				// smaller values are left as they are.
				ptBuf.DeviceID = 65535;
			}

			// 设备开始时间，最大长度不超过19，格式为"2014-02-16 12:38:59"
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.StartTime);
			if (buf.Length > 19) {
				ptBuf.StartTime = System.Text.Encoding.Default.GetString (buf, 0, 19);
			}

			// 可视顾客数量
			if (ptBuf.ProductNum > 65535) {
				ptBuf.ProductNum = 65535;
			}

			// 已出摊位数量
			if (ptBuf.OutputNum > 65535) {
				ptBuf.OutputNum = 65535;
			}
			
			// 设备开锁时间，最大长度不超过19，格式为"2014-02-16 12:38:59"
			buf = System.Text.Encoding.Default.GetBytes (ptBuf.UnlockTime);
			if (buf.Length > 19) {
				ptBuf.UnlockTime = System.Text.Encoding.Default.GetString (buf, 0, 19);
			}

			return true;
		}
		
		public bool CanUpdate (PTBuf.CDeviceInfo oldBuf, PTBuf.CDeviceInfo newBuf)
		{
			return true;
		}
	};

    /// <summary>
    /// Checks an advertising record: name up to 16 bytes, level 1 to 255, booth count 4 to 255, a
    /// time string up to 19 bytes, and an item count up to 255.
    /// </summary>
    public class CEntityAdvert
    {
        public CEntityAdvert ()
        {
        }

        /// <summary>
        /// Both ends of each numeric range are inclusive; for example, a booth count of exactly 4
        /// or 255 passes, while 3 fails.
        /// </summary>
        public bool IsValidity (PTBuf.CEntityAdvert ptBuf)
        {
            Byte[] buf = null;

            // 实体的名称，最大长度不超过16
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.EntityName);
            if (buf.Length > 16) {
                return false;
            }
            // 实体的等级，必须在[1, 255]之间
            if (ptBuf.EntityLv < 1) {
                return false;
            }
            // The level check needs both comparisons; a level of 0 fails the lower test above, and
            // 256 fails this one.
            if (ptBuf.EntityLv > 255) {
                return false;
            }
            // 实体的广告位数量，必须在[4, 255]之间
            if (ptBuf.BoothNum < 4) {
                return false;
            }
            if (ptBuf.BoothNum > 255) {
                return false;
            }
            // 广告开始计时，最大长度不超过19，必须符合特定格式，格式为"2014-02-16 12:38:59"
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AdvertTime);
            if (buf.Length > 19) {
                return false;
            }
            // 广告物品 最多数量 是255个
            if (ptBuf.ItemNum < 0) {
                return false;
            }
            if (ptBuf.ItemNum > 255) {
                return false;
            }

            return true;
        }

        public bool MakeValidity (PTBuf.CEntityAdvert ptBuf)
        {
            Byte[] buf = null;

            // 实体的名称，最大长度不超过16
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.EntityName);
            if (buf.Length > 16) {
                // Cuts the name to the whole characters that fit in 16 encoded bytes; if each
                // character takes two bytes, that leaves eight characters.
                ptBuf.EntityName = CNameCut.ToByteLimit (ptBuf.EntityName, 16);
            }
            // 实体的等级，必须在[1, 255]之间
            if (ptBuf.EntityLv < 1) {
                // Values are clamped to the nearest bound, not reset to a default, so 0 becomes 1
                // and 300 becomes 255.
                ptBuf.EntityLv = 1;
            }
            if (ptBuf.EntityLv > 255) {
                ptBuf.EntityLv = 255;
            }
            // 实体的广告位数量，必须在[4, 255]之间
            if (ptBuf.BoothNum < 4) {
                // Raises a booth count below the minimum to 4, so a value of 2 becomes 4.
                ptBuf.BoothNum = 4;
            }
            if (ptBuf.BoothNum > 255) {
                ptBuf.BoothNum = 255;
            }
            // 广告开始计时，最大长度不超过19，必须符合特定格式，格式为"2014-02-16 12:38:59"
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AdvertTime);
            if (buf.Length > 19) {
                ptBuf.AdvertTime = System.Text.Encoding.Default.GetString (buf, 0, 19);
            }
            // 广告物品 最多数量 是255个
            if (ptBuf.ItemNum < 0) {
                // ItemNum is clamped into 0 to 255 in two steps; the order does not matter because
                // only one step can apply to any value.
                ptBuf.ItemNum = 0;
            }
            if (ptBuf.ItemNum > 255) {
                ptBuf.ItemNum = 255;
            }

            return true;
        }

        public bool CanUpdate(PTBuf.CEntityAdvert oldBuf, PTBuf.CEntityAdvert newBuf)
		{
			return true;
		}
    };

    /// <summary>
    /// Checks a booth record: index and item count in 0 to 255, two time strings up to 19 bytes
    /// each, and an owner name up to 16 bytes.
    /// </summary>
    public class CEntityBooth
    {
        public CEntityBooth ()
        {
        }

        public bool IsValidity (PTBuf.CEntityBooth ptBuf)
        {
            Byte[] buf = null;

            // 摊位索引 [0,n]
            if (ptBuf.BoothIndex < 0) {
                return false;
            }
            // The index can be at most 255, which is the upper end of the [0,n] range in the field
            // comment.
            if (ptBuf.BoothIndex > 255) {
                return false;
            }
            // 摆放的广告物品数量
            if (ptBuf.ItemNum < 0) {
                return false;
            }
            if (ptBuf.ItemNum > 255) {
                return false;
            }
            // 摊位创建时间，最大长度不超过19，必须符合特定格式，格式为"2014-02-16 12:38:59"
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.CreateTime);
            if (buf.Length > 19) {
                return false;
            }
            // 摆放开始计时，最大长度不超过19，必须符合特定格式，格式为"2014-02-16 12:38:59"
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AdvertTime);
            if (buf.Length > 19) {
                return false;
            }
            // 摊主名称，最大长度不超过16
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.TraderName);
            if (buf.Length > 16) {
                return false;
            }

            return true;
        }

        public bool MakeValidity (PTBuf.CEntityBooth ptBuf)
        {
            Byte[] buf = null;

            // 摊位索引 [0,n]
            if (ptBuf.BoothIndex < 0) {
                // Same bounds as IsValidity; MakeValidity clamps an out-of-range index to 0 or 255
                // rather than rejecting it.
                ptBuf.BoothIndex = 0;
            }
            if (ptBuf.BoothIndex > 255) {
                ptBuf.BoothIndex = 255;
            }
            // 摆放的广告物品数量
            if (ptBuf.ItemNum < 0) {
                ptBuf.ItemNum = 0;
            }
            if (ptBuf.ItemNum > 255) {
                ptBuf.ItemNum = 255;
            }
            // 摊位创建时间，最大长度不超过19，必须符合特定格式，格式为"2014-02-16 12:38:59"
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.CreateTime);
            if (buf.Length > 19) {
                ptBuf.CreateTime = System.Text.Encoding.Default.GetString (buf, 0, 19);
            }
            // 摆放开始计时，最大长度不超过19，必须符合特定格式，格式为"2014-02-16 12:38:59"
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AdvertTime);
            if (buf.Length > 19) {
                ptBuf.AdvertTime = System.Text.Encoding.Default.GetString (buf, 0, 19);
            }
            // 摊主名称，最大长度不超过16
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.TraderName);
            if (buf.Length > 16) {
                ptBuf.TraderName = CNameCut.ToByteLimit (ptBuf.TraderName, 16);
            }

            return true;
        }

        public bool CanUpdate(PTBuf.CEntityBooth oldBuf, PTBuf.CEntityBooth newBuf)
		{
			return true;
		}
    };

    /// <summary>
    /// Checks a friend record: state up to 255, name up to 64 bytes, and level 1 to 255.
    /// </summary>
    public class CEntityFriend
    {
        public CEntityFriend ()
        {
        }

        public bool IsValidity (PTBuf.CEntityFriend ptBuf)
        {
			Byte[] buf = null;
			
            // 好友状态
            if (ptBuf.FriendState > 255) {
                return false;
            }

            // 好友的名称，最大长度不超过64
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.FriendName);
            // The friend name allows 64 bytes, four times the 16 bytes allowed for entity and
            // trader names elsewhere in this file.
            if (buf.Length > 64) {
                return false;
            }

            // 好友的等级，必须在[1, 255]之间
            if (ptBuf.FriendLv < 1) {
                return false;
            }
            if (ptBuf.FriendLv > 255) {
                return false;
            }

            return true;
        }

        public bool MakeValidity (PTBuf.CEntityFriend ptBuf)
        {
			Byte[] buf = null;
			
            // 好友状态
            if (ptBuf.FriendState > 255) {
                // The state has no lower bound here; only values above 255 are changed, and they
                // become 255.
                ptBuf.FriendState = 255;
            }

            // 好友的名称，最大长度不超过64
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.FriendName);
            if (buf.Length > 64) {
                ptBuf.FriendName = CNameCut.ToByteLimit (ptBuf.FriendName, 64);
            }

            // 好友的等级，必须在[1, 255]之间
            if (ptBuf.FriendLv < 1) {
                ptBuf.FriendLv = 1;
            }
            if (ptBuf.FriendLv > 255) {
                ptBuf.FriendLv = 255;
            }

            return true;
        }

        public bool CanUpdate(PTBuf.CEntityFriend oldBuf, PTBuf.CEntityFriend newBuf)
		{
			return true;
		}
    };

    /// <summary>
    /// Checks the main player record: name, type, level, two resource amounts, VIP level, booth
    /// count and the tutorial-progress string.
    /// </summary>
    public class CEntityInfo
    {
        public CEntityInfo ()
        {
        }

        /// <summary>
        /// Fields are checked in order, from the name to the guide progress, and the first failure
        /// returns false. A record with a long name is therefore rejected before its numbers are
        /// looked at.
        /// </summary>
        public bool IsValidity (PTBuf.CEntityInfo ptBuf)
        {
            Byte[] buf = null;

            // 实体的名称，最大长度不超过16
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.EntityName);
            if (buf.Length > 16) {
                return false;
            }
            // 实体的类型，必须在[1, 255]之间
            if (ptBuf.EntityType < 1) {
                return false;
            }
            if (ptBuf.EntityType > 255) {
                return false;
            }
            // 实体的等级，必须在[1, 255]之间
            if (ptBuf.Lv < 1) {
                return false;
            }
            if (ptBuf.Lv > 255) {
                return false;
            }
            // 体力，必须在[0, 65535]之间
            if (ptBuf.Energy < 0) {
                return false;
            }
            if (ptBuf.Energy > 65535) {
                return false;
            }
            // 能量，必须在[0, 65535]之间
            if (ptBuf.Stamina < 0) {
                return false;
            }
            if (ptBuf.Stamina > 65535) {
                return false;
            }
            // VIP等级，必须在[0, 255]之间
            if (ptBuf.VIPLv < 0) {
                return false;
            }
            if (ptBuf.VIPLv > 255) {
                return false;
            }
            // 实体的广告位数量，必须在[4, 255]之间
            if (ptBuf.BoothNum < 4) {
                return false;
            }
            if (ptBuf.BoothNum > 255) {
                return false;
            }
            // 实体的游戏引导进度，最大长度不超过4096
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.GuideProcess);
            // The guide progress string may be up to 4096 bytes, the largest string limit in this
            // record.
            if (buf.Length > 4096) {
                return false;
            }

            return true;
        }

        public bool MakeValidity (PTBuf.CEntityInfo ptBuf)
        {
            Byte[] buf = null;

            // 实体的名称，最大长度不超过16
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.EntityName);
            if (buf.Length > 16) {
                ptBuf.EntityName = CNameCut.ToByteLimit (ptBuf.EntityName, 16);
            }
            // 实体的类型，必须在[1, 255]之间
            if (ptBuf.EntityType < 1) {
                ptBuf.EntityType = 1;
            }
            if (ptBuf.EntityType > 255) {
                ptBuf.EntityType = 255;
            }
            // 实体的等级，必须在[1, 255]之间
            if (ptBuf.Lv < 1) {
                ptBuf.Lv = 1;
            }
            if (ptBuf.Lv > 255) {
                ptBuf.Lv = 255;
            }
            // 体力，必须在[0, 65535]之间
            if (ptBuf.Energy < 0) {
                ptBuf.Energy = 0;
            }
            if (ptBuf.Energy > 65535) {
                ptBuf.Energy = 65535;
            }
            // 能量，必须在[0, 65535]之间
            if (ptBuf.Stamina < 0) {
                ptBuf.Stamina = 0;
            }
            if (ptBuf.Stamina > 65535) {
                ptBuf.Stamina = 65535;
            }
            // VIP等级，必须在[0, 255]之间
            if (ptBuf.VIPLv < 0) {
                ptBuf.VIPLv = 0;
            }
            if (ptBuf.VIPLv > 255) {
                ptBuf.VIPLv = 255;
            }
            // 实体的广告位数量，必须在[4, 255]之间
            if (ptBuf.BoothNum < 4) {
                ptBuf.BoothNum = 4;
            }
            if (ptBuf.BoothNum > 255) {
                ptBuf.BoothNum = 255;
            }
            // 实体的游戏引导进度，最大长度不超过4096
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.GuideProcess);
            if (buf.Length > 4096) {
                // Truncation keeps the first 4096 bytes, so any progress data past that point is
                // dropped from the record.
                ptBuf.GuideProcess = System.Text.Encoding.Default.GetString (buf, 0, 4096);
            }

            return true;
        }

        public bool CanUpdate(PTBuf.CEntityInfo oldBuf, PTBuf.CEntityInfo newBuf)
		{
			return true;
		}
    };

    /// <summary>
    /// Checks a mail record: sender up to 16 bytes, time up to 19, title up to 64, body up to 2048
    /// and attachment text up to 1024.
    /// </summary>
    public class CEntityMail
    {
        public CEntityMail ()
        {
        }

        public bool IsValidity (PTBuf.CEntityMail ptBuf)
        {
            Byte[] buf = null;

            // 发件人名称，最大长度不超过16
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.SenderName);
            if (buf.Length > 16) {
                return false;
            }

            // 发件时间，最大长度不超过19，必须符合特定格式，格式为"2014-02-16 12:38:59"
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.SenderTime);
            if (buf.Length > 19) {
                return false;
            }

            // 邮件标题，最大长度不超过64
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.Title);
            if (buf.Length > 64) {
                return false;
            }

            // 邮件内容，最大长度不超过2048
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.Content);
            // The body allows 2048 bytes; a body of 3000 bytes makes the whole record invalid even
            // if every other field fits.
            if (buf.Length > 2048) {
                return false;
            }

            // 邮件附件，最大长度不超过1024
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.Attachment);
            if (buf.Length > 1024) {
                return false;
            }

            return true;
        }

        public bool MakeValidity (PTBuf.CEntityMail ptBuf)
        {
            Byte[] buf = null;

            // 发件人名称，最大长度不超过16
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.SenderName);
            if (buf.Length > 16) {
                ptBuf.SenderName = CNameCut.ToByteLimit (ptBuf.SenderName, 16);
            }

            // 发件时间，最大长度不超过19，必须符合特定格式，格式为"2014-02-16 12:38:59"
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.SenderTime);
            if (buf.Length > 19) {
                ptBuf.SenderTime = System.Text.Encoding.Default.GetString (buf, 0, 19);
            }

            // 邮件标题，最大长度不超过64
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.Title);
            if (buf.Length > 64) {
                ptBuf.Title = System.Text.Encoding.Default.GetString (buf, 0, 64);
            }

            // 邮件内容，最大长度不超过2048
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.Content);
            if (buf.Length > 2048) {
                // Shortens the body to its first 2048 bytes. The title and attachment are checked
                // separately, so each may also be cut in the same call.
                ptBuf.Content = System.Text.Encoding.Default.GetString (buf, 0, 2048);
            }

            // 邮件附件，最大长度不超过1024
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.Attachment);
            if (buf.Length > 1024) {
                ptBuf.Attachment = System.Text.Encoding.Default.GetString (buf, 0, 1024);
            }

            return true;
        }

        public bool CanUpdate(PTBuf.CEntityMail oldBuf, PTBuf.CEntityMail newBuf)
		{
			return true;
		}
    };

    /// <summary>
    /// Checks an order record, using the same index, item-count, time and trader-name limits as
    /// CEntityBooth but without the advert time.
    /// </summary>
    public class CEntityOrder
    {
        public CEntityOrder ()
        {
        }

        /// <summary>
        /// OrderIndex uses the booth-index bounds 0 to 255; the other three checks match
        /// CEntityBooth field for field.
        /// </summary>
        public bool IsValidity (PTBuf.CEntityOrder ptBuf)
        {
            Byte[] buf= null;

            // 摊位索引 [0,n]
            if (ptBuf.OrderIndex < 0) {
                return false;
            }
            if (ptBuf.OrderIndex > 255) {
                return false;
            }
            // 摆放的广告物品数量
            if (ptBuf.ItemNum < 0) {
                return false;
            }
            if (ptBuf.ItemNum > 255) {
                return false;
            }
            // 摊位创建时间，最大长度不超过19，必须符合特定格式，格式为"2014-02-16 12:38:59"
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.CreateTime);
            if (buf.Length > 19) {
                return false;
            }
            // 摊主名称，最大长度不超过16
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.TraderName);
            if (buf.Length > 16) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// MakeValidity clamps the numbers and truncates the strings, then always returns true.
        /// </summary>
        public bool MakeValidity (PTBuf.CEntityOrder ptBuf)
        {
            Byte[] buf= null;

            // 摊位索引 [0,n]
            if (ptBuf.OrderIndex < 0) {
                ptBuf.OrderIndex = 0;
            }
            if (ptBuf.OrderIndex > 255) {
                ptBuf.OrderIndex = 255;
            }
            // 摆放的广告物品数量
            if (ptBuf.ItemNum < 0) {
                ptBuf.ItemNum = 0;
            }
            if (ptBuf.ItemNum > 255) {
                ptBuf.ItemNum = 255;
            }
            // 摊位创建时间，最大长度不超过19，必须符合特定格式，格式为"2014-02-16 12:38:59"
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.CreateTime);
            if (buf.Length > 19) {
                ptBuf.CreateTime = System.Text.Encoding.Default.GetString (buf, 0, 19);
            }
            // 摊主名称，最大长度不超过16
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.TraderName);
            if (buf.Length > 16) {
                ptBuf.TraderName = CNameCut.ToByteLimit (ptBuf.TraderName, 16);
            }

            return true;
        }

        public bool CanUpdate(PTBuf.CEntityOrder oldBuf, PTBuf.CEntityOrder newBuf)
		{
			return true;
		}
    };

    /// <summary>
    /// Checks a scene record: scene id in 0 to 65535, help index up to 255, and twenty area-list
    /// strings up to 4096 bytes each.
    /// </summary>
    public class CEntityScene
    {
        public CEntityScene ()
        {

        }

        /// <summary>
        /// The twenty area lists are checked one after another from 01 to 20, and the first one
        /// over 4096 bytes stops the check.
        /// </summary>
        public bool IsValidity (PTBuf.CEntityScene ptBuf)
        {
            Byte[] buf = null;

            // 场景ID，必须在[0, 65535]之间
            if (ptBuf.SceneID < 0) {
                return false;
            }
            if (ptBuf.SceneID > 65535) {
                return false;
            }

            // 帮助界面索引，必须在[0, 255]之间
            if (ptBuf.HelpIndex > 255) {
                return false;
            }

            // Each area list is measured alone, so twenty lists of 4000 bytes all pass even though
            // together they come to 80000 bytes.
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList01);
            if (buf.Length  > 4096) {
                return false;
            }

            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList02);
            if (buf.Length > 4096) {
                return false;
            }

            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList03);
            if (buf.Length > 4096) {
                return false;
            }

            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList04);
            if (buf.Length > 4096) {
                return false;
            }

            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList05);
            if (buf.Length > 4096) {
                return false;
            }

            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList06);
            if (buf.Length > 4096) {
                return false;
            }

            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList07);
            if (buf.Length > 4096) {
                return false;
            }

            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList08);
            if (buf.Length > 4096) {
                return false;
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList09);
            if (buf.Length > 4096) {
                return false;
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList10);
            if (buf.Length > 4096) {
                return false;
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList11);
            if (buf.Length > 4096) {
                return false;
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList12);
            if (buf.Length > 4096) {
                return false;
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList13);
            if (buf.Length > 4096) {
                return false;
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList14);
            if (buf.Length > 4096) {
                return false;
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList15);
            if (buf.Length > 4096) {
                return false;
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList16);
            if (buf.Length > 4096) {
                return false;
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList17);
            if (buf.Length > 4096) {
                return false;
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList18);
            if (buf.Length > 4096) {
                return false;
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList19);
            if (buf.Length > 4096) {
                return false;
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList20);
            if (buf.Length > 4096) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clamps the id and help index, then truncates every area list over 4096 bytes; lists
        /// within the limit are left as they are.
        /// </summary>
        public bool MakeValidity (PTBuf.CEntityScene ptBuf)
        {
            Byte[] buf = null;

            // 场景ID，必须在[0, 65535]之间
            if (ptBuf.SceneID < 0) {
                ptBuf.SceneID = 0;
            }
            if (ptBuf.SceneID > 65535) {
                ptBuf.SceneID = 65535;
            }

            // 帮助界面索引，必须在[0, 255]之间
            if (ptBuf.HelpIndex > 255) {
                // Only the upper bound of the help index is enforced; for example, 300 becomes
                // 255.
                ptBuf.HelpIndex = 255;
            }

            // Every area list gets the same byte cut, and no data moves between lists. Bytes past
            // 4096 in AreaList01 are dropped, not carried into AreaList02.
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList01);
            if (buf.Length  > 4096) {
                ptBuf.AreaList01 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList02);
            if (buf.Length > 4096) {
                ptBuf.AreaList02 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList03);
            if (buf.Length > 4096) {
                ptBuf.AreaList03 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList04);
            if (buf.Length > 4096) {
                ptBuf.AreaList04 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList05);
            if (buf.Length > 4096) {
                ptBuf.AreaList05 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList06);
            if (buf.Length > 4096) {
                ptBuf.AreaList06 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList07);
            if (buf.Length > 4096) {
                ptBuf.AreaList07 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList08);
            if (buf.Length > 4096) {
                ptBuf.AreaList08 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList09);
            if (buf.Length > 4096) {
                ptBuf.AreaList09 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList10);
            if (buf.Length > 4096) {
                ptBuf.AreaList10 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList11);
            if (buf.Length > 4096) {
                ptBuf.AreaList11 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList12);
            if (buf.Length > 4096) {
                ptBuf.AreaList12 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList13);
            if (buf.Length > 4096) {
                ptBuf.AreaList13 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList14);
            if (buf.Length > 4096) {
                ptBuf.AreaList14 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList15);
            if (buf.Length > 4096) {
                ptBuf.AreaList15 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList16);
            if (buf.Length > 4096) {
                ptBuf.AreaList16 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList17);
            if (buf.Length > 4096) {
                ptBuf.AreaList17 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList18);
            if (buf.Length > 4096) {
                ptBuf.AreaList18 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList19);
            if (buf.Length > 4096) {
                ptBuf.AreaList19 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            buf = System.Text.Encoding.Default.GetBytes (ptBuf.AreaList20);
            if (buf.Length > 4096) {
                ptBuf.AreaList20 = System.Text.Encoding.Default.GetString(buf, 0, 4096);
            }
            
            return true;
        }

        /// <summary>
        /// Always returns true and reads neither record, so every change to a scene is accepted.
        /// </summary>
        public bool CanUpdate(PTBuf.CEntityScene oldBuf, PTBuf.CEntityScene newBuf)
        {
            return true;
        }
    };

    /// <summary>
    /// Cuts a name to the whole characters that fit in maxBytes bytes of Encoding.Default.
    /// </summary>
    static class CNameCut
    {
        public static string ToByteLimit (string name, int maxBytes)
        {
            while (System.Text.Encoding.Default.GetByteCount (name) > maxBytes) {
                name = name.Substring (0, name.Length - 1);
            }
            return name;
        }
    }
}
