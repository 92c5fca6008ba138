/*
 * Helpers for the network layer: cut a fixed-size byte field at its first zero byte, rank a friend
 * dictionary by this week's or last week's best points, and read the current time as whole seconds
 * since 1970-01-01.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RenbeTra.NetworkLib.Network {
	internal class Utility {
		// size 범위 내에서 0 바이트 이전까지의 데이터만 복사
		public byte[] GetRealDataByte(byte[] input, int index, int size) {
			int length = 0;
			for (; length < size; length++) {
				// A zero byte ends the data early, so input 'A','B',0,'C' with size 4 stops at
				// length 2 and copies two bytes.
				if (input[index + length] == 0) {
					break;
				}
			}
			byte[] result = new byte[length];
			Array.Copy(input, index, result, 0, length);
			return result;
		}

		// 주간 최고 점수 내림차순, 이름 오름차순으로 순위 계산
		public void GetRankList(ref Dictionary<string, BuddyInfo> FriendList, ref ArrayList RankList) {
			uint ranking = 1;
			ArrayList buddies = new ArrayList();
			RankList.Clear();
			foreach (string key in FriendList.Keys) {
				buddies.Add(FriendList[key]);
			}
			IEnumerable<BuddyInfo> sorted = buddies.OfType<BuddyInfo>()
				.OrderByDescending(user => user.WeekBestPoint)
				.ThenBy(user => user.FriendName);
			foreach (BuddyInfo buddy in sorted) {
				buddy.WeekRanking = ranking;
				RankList.Add(buddy);
				// Ranks rise by one per entry even when points are equal, and are written onto the
				// BuddyInfo objects themselves.
				ranking++;
			}
		}

		// 지난 주 최고 점수 내림차순, 이름 오름차순으로 순위 계산
		public void GetLastRankList(ref Dictionary<string, BuddyInfo> FriendList, ref ArrayList LastRankList) {
			uint ranking = 1;
			ArrayList buddies = new ArrayList();
			LastRankList.Clear();
			foreach (string key in FriendList.Keys) {
				buddies.Add(FriendList[key]);
			}
			IEnumerable<BuddyInfo> sorted = buddies.OfType<BuddyInfo>()
				.OrderByDescending(user => user.LastBestPoint)
				.ThenBy(user => user.FriendName);
			foreach (BuddyInfo buddy in sorted) {
				buddy.LastRanking = (int)ranking;
				LastRankList.Add(buddy);
				ranking++;
			}
		}

		// 1970-01-01 기준 경과 초
		public ulong GetCurTime() {
			ulong seconds = 0;
			DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
			DateTime now = DateTime.Now;
			// ToLocalTime treats the unspecified epoch as UTC, so local Now minus it gives seconds
			// since the UTC epoch, and the cast drops the fraction.
			seconds = (ulong)(now - epoch.ToLocalTime()).TotalSeconds;
			return seconds;
		}
	}
}
